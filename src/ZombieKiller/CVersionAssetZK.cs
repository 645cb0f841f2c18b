/*
 * Holds the build's version strings and a GoogleAnalyticsV4 reference in an asset singleton loaded
 * from the VersionAsset path. Each string is exposed both as a read-only property and as a Get
 * method that returns that property.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    [CAssetPath("VersionAsset")]
    public class CVersionAssetZK : CScriptableSingleton<CVersionAssetZK>
    {
        /// <summary>
        /// SerializeField is redundant on a public field, since Unity serializes public fields
        /// anyway.
        /// </summary>
        [SerializeField]
        public GoogleAnalyticsV4 googleAnalytics;

        [SerializeField]
        private string majorVersion = string.Empty;

        [SerializeField]
        private string bundleVersionCode = string.Empty;

        [SerializeField]
        private string minorVersion = string.Empty;


        public string MajorVersion
        {
            get { return this.majorVersion; }
        }

        public string BundleVersionCode
        {
            get { return this.bundleVersionCode; }
        }

        public string MinorVersion
        {
            get { return this.minorVersion; }
        }

        /// <summary>
        /// Joins major and minor with a slash, so "2" and "7" give "2/7". The bundle version code
        /// is not included.
        /// </summary>
        public string FullVersion
        {
            get { return this.majorVersion + "/" + this.minorVersion; }
        }

        public string GetMajorVersion()
        {
            return this.MajorVersion;
        }

        public string GetMinorVersion()
        {
            return this.MinorVersion;
        }

        public string GetFullVersion()
        {
            return this.FullVersion;
        }

        public string GetBundleVersionCode()
        {
            return this.BundleVersionCode;
        }


    }
}
