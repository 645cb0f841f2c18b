// Stand-in for UnityEngine.WWW: only this machine is reachable (file:// and loopback URLs, and outside URLs that the host maps to them).
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>A download: a URL that the host mapped is fetched from its local URL; a URL off this machine ends at once with an error, as with no network.</summary>
	public class WWW : CustomYieldInstruction
	{
		#region Fields
		private Task<byte[]> m_Task;
		private byte[] m_Bytes = new byte[0];
		private string m_Error;
		private bool m_Done;
		#endregion

		#region Constructors
		public WWW(string pUrl)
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
			this.m_Task = Fetch(tmpUri);
		}

		public static bool IsLocalHost(string pHost)
		{
			if (string.IsNullOrEmpty(pHost)) return false;
			string tmpHost = pHost.Trim('[', ']');
			if (string.Equals(tmpHost, "localhost", StringComparison.OrdinalIgnoreCase)) return true;
			IPAddress tmpAddress;
			return IPAddress.TryParse(tmpHost, out tmpAddress) && IPAddress.IsLoopback(tmpAddress);
		}

		private static async Task<byte[]> Fetch(Uri pUri)
		{
			using (HttpClient tmpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
			using (HttpResponseMessage tmpResponse = await tmpClient.GetAsync(pUri).ConfigureAwait(false))
			{
				tmpResponse.EnsureSuccessStatusCode();
				return await tmpResponse.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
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

		/// <summary>Lets the download go; what was fetched stays readable.</summary>
		public void Dispose() { }

		#region Properties
		public string url { get; private set; }
		public bool isDone { get { this.Poll(); return this.m_Done; } }
		public string error { get { this.Poll(); return this.m_Error; } }
		public byte[] bytes { get { this.Poll(); return this.m_Bytes; } }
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
		public override bool keepWaiting { get { return !this.isDone; } }
		#endregion
	}
}
