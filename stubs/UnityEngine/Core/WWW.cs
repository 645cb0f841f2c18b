// Stand-in for UnityEngine.WWW and WWWForm: only this machine is reachable (file:// and loopback URLs, and outside URLs that the host maps to them).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>Form fields for a POST.</summary>
	public class WWWForm
	{
		private readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
		public WWWForm() { }
		public void AddField(string pFieldName, string pValue) { this.m_Fields.Add(new KeyValuePair<string, string>(pFieldName, pValue ?? "")); }
		public void AddField(string pFieldName, int pValue) { this.AddField(pFieldName, pValue.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		public void AddBinaryData(string pFieldName, byte[] pContents) { this.AddField(pFieldName, Convert.ToBase64String(pContents ?? new byte[0])); }
		public void AddBinaryData(string pFieldName, byte[] pContents, string pFileName, string pMimeType = null) { this.AddBinaryData(pFieldName, pContents); }
		public Dictionary<string, string> headers { get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; } }
		public byte[] data
		{
			get
			{
				StringBuilder tmpBody = new StringBuilder();
				foreach (KeyValuePair<string, string> tmpField in this.m_Fields)
				{
					if (tmpBody.Length > 0) tmpBody.Append('&');
					tmpBody.Append(Uri.EscapeDataString(tmpField.Key)).Append('=').Append(Uri.EscapeDataString(tmpField.Value));
				}
				return Encoding.UTF8.GetBytes(tmpBody.ToString());
			}
		}
	}

	/// <summary>A download: a URL that the host mapped is fetched from its local URL; a URL off this machine ends at once with an error, as with no network.</summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		#region Fields
		private Task<byte[]> m_Task;
		private byte[] m_Bytes = new byte[0];
		private string m_Error;
		private bool m_Done;
		#endregion

		#region Constructors
		public WWW(string pUrl) : this(pUrl, null, null) { }
		public WWW(string pUrl, WWWForm pForm) : this(pUrl, pForm != null ? pForm.data : null, pForm != null ? pForm.headers : null) { }
		public WWW(string pUrl, byte[] pPostData) : this(pUrl, pPostData, null) { }
		public WWW(string pUrl, byte[] pPostData, Dictionary<string, string> pHeaders)
		{
			this.url = pUrl;
			Uri tmpUri;
			if (!Uri.TryCreate(EngineHost.MappedUrl(pUrl ?? ""), UriKind.Absolute, out tmpUri)) { this.Fail("Malformed URL"); return; }
			if (tmpUri.IsFile)
			{
				try { this.m_Bytes = File.ReadAllBytes(tmpUri.LocalPath); this.m_Done = true; }
				catch (Exception tmpException) { this.Fail(tmpException.Message); }
				return;
			}
			if (!IsLocalHost(tmpUri.Host)) { this.Fail("Cannot resolve destination host"); return; }
			this.m_Task = Fetch(tmpUri, pPostData, pHeaders);
		}

		public static bool IsLocalHost(string pHost)
		{
			if (string.IsNullOrEmpty(pHost)) return false;
			string tmpHost = pHost.Trim('[', ']');
			if (string.Equals(tmpHost, "localhost", StringComparison.OrdinalIgnoreCase)) return true;
			IPAddress tmpAddress;
			return IPAddress.TryParse(tmpHost, out tmpAddress) && IPAddress.IsLoopback(tmpAddress);
		}

		private static async Task<byte[]> Fetch(Uri pUri, byte[] pPostData, Dictionary<string, string> pHeaders)
		{
			using (HttpClient tmpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
			using (HttpRequestMessage tmpRequest = new HttpRequestMessage(pPostData != null ? HttpMethod.Post : HttpMethod.Get, pUri))
			{
				if (pPostData != null) tmpRequest.Content = new ByteArrayContent(pPostData);
				if (pHeaders != null)
					foreach (KeyValuePair<string, string> tmpHeader in pHeaders)
						if (!tmpRequest.Headers.TryAddWithoutValidation(tmpHeader.Key, tmpHeader.Value) && tmpRequest.Content != null) tmpRequest.Content.Headers.TryAddWithoutValidation(tmpHeader.Key, tmpHeader.Value);
				using (HttpResponseMessage tmpResponse = await tmpClient.SendAsync(tmpRequest).ConfigureAwait(false))
				{
					tmpResponse.EnsureSuccessStatusCode();
					return await tmpResponse.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				}
			}
		}

		private void Fail(string pError)
		{
			this.m_Error = pError;
			this.m_Done = true;
		}

		private void Poll()
		{
			if (this.m_Done || this.m_Task == null || !this.m_Task.IsCompleted) return;
			if (this.m_Task.IsFaulted || this.m_Task.IsCanceled) this.Fail(this.m_Task.Exception != null ? this.m_Task.Exception.GetBaseException().Message : "Request cancelled");
			else { this.m_Bytes = this.m_Task.Result ?? new byte[0]; this.m_Done = true; }
		}
		#endregion

		#region Properties
		public string url { get; private set; }
		public bool isDone { get { this.Poll(); return this.m_Done; } }
		public float progress { get { return this.isDone ? 1f : 0f; } }
		public float uploadProgress { get { return this.isDone ? 1f : 0f; } }
		public string error { get { this.Poll(); return this.m_Error; } }
		public byte[] bytes { get { this.Poll(); return this.m_Bytes; } }
		public int bytesDownloaded { get { return this.bytes.Length; } }
		public string text { get { return Encoding.UTF8.GetString(this.bytes); } }
		/// <summary>A new texture of the downloaded image's size (PNG header read), or the engine's 8x8 stand-in when it is no PNG.</summary>
		public Texture2D texture
		{
			get
			{
				byte[] tmpBytes = this.bytes;
				bool tmpPng = tmpBytes.Length >= 24 && tmpBytes[0] == 0x89 && tmpBytes[1] == 0x50 && tmpBytes[2] == 0x4E && tmpBytes[3] == 0x47;
				if (!tmpPng) return new Texture2D(8, 8);
				int tmpWidth = (tmpBytes[16] << 24) | (tmpBytes[17] << 16) | (tmpBytes[18] << 8) | tmpBytes[19];
				int tmpHeight = (tmpBytes[20] << 24) | (tmpBytes[21] << 16) | (tmpBytes[22] << 8) | tmpBytes[23];
				return new Texture2D(tmpWidth, tmpHeight);
			}
		}
		public Dictionary<string, string> responseHeaders { get { return new Dictionary<string, string>(); } }
		public override bool keepWaiting { get { return !this.isDone; } }
		public static string EscapeURL(string pText) { return Uri.EscapeDataString(pText ?? ""); }
		public static string UnEscapeURL(string pText) { return Uri.UnescapeDataString(pText ?? ""); }
		public void Dispose() { }
		#endregion
	}
}
