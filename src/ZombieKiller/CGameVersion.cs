using System;
using System.Text.RegularExpressions;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
	/// <summary>
	/// The version of this build, compared with the minimal version that the online settings ask for.
	/// </summary>
	public class CGameVersion
	{
		#region Private members

		private static readonly Regex VERSION_NUMBERS = new Regex(@"\d+(\.\d+){0,3}");

		#endregion

		#region Public methods

		/// <summary>
		/// The version of this build: the major version of the version asset, or the application version when the asset has none.
		/// </summary>
		public string GetCurrentVersion()
		{
			string tmpVersion = CScriptableSingleton<CVersionAssetZK>.Instance != null ? CScriptableSingleton<CVersionAssetZK>.Instance.MajorVersion : null;
			if (string.IsNullOrEmpty(tmpVersion))
			{
				tmpVersion = Application.version;
			}
			return tmpVersion;
		}

		/// <summary>
		/// True when this build is at least the minimal version. An empty or unreadable minimal version asks for nothing, so the build is actual.
		/// </summary>
		public bool IsVersionActual(string pMinimalGameVersion)
		{
			Version tmpMinimal = ParseVersion(pMinimalGameVersion);
			if (tmpMinimal == null)
			{
				return true;
			}

			Version tmpCurrent = ParseVersion(this.GetCurrentVersion());
			if (tmpCurrent == null)
			{
				CDebug.LogWarning("CGameVersion: the version of the build can't be read: " + this.GetCurrentVersion());
				return true;
			}

			return tmpCurrent >= tmpMinimal;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Reads the first "1.2.3"-like group of numbers of the text (so "v1.2.3b" reads as 1.2.3); null when there is none.
		/// </summary>
		private static Version ParseVersion(string pVersion)
		{
			if (string.IsNullOrEmpty(pVersion))
			{
				return null;
			}

			Match tmpMatch = VERSION_NUMBERS.Match(pVersion);
			if (!tmpMatch.Success)
			{
				return null;
			}

			string tmpText = tmpMatch.Value;
			if (tmpText.IndexOf('.') < 0)
			{
				tmpText += ".0";
			}

			Version tmpVersion;
			if (!Version.TryParse(tmpText, out tmpVersion))
			{
				return null;
			}
			// missing parts count as 0, so "1.2" equals "1.2.0"
			return new Version(tmpVersion.Major, tmpVersion.Minor, Math.Max(tmpVersion.Build, 0), Math.Max(tmpVersion.Revision, 0));
		}

		#endregion
	}
}
