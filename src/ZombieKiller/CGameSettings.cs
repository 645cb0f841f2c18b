/*
 * Holds player settings stored in player prefs, together with settings fetched from the online
 * settings service. The constructor reads each stored value with a default and assigns most of
 * them through properties whose setters save prefs at once. It also applies quality on mobile and
 * standalone, caches the supported language list and then pulls the online values. RefreshLanguage
 * maps the stored language index to a translation language, and ReloadOnlineSettings can be called
 * again to refresh the online fields.
 */
using SolvoTix;
using System.Collections.Generic;
using UnityEngine;

namespace ZombieKiller
{
    /// <summary>
    /// Class Game Settings.
    /// </summary>
    public class CGameSettings
    {
        /// <summary>
        /// Stored in prefs as an int, so changing these numbers changes how saved choices read
        /// back.
        /// </summary>
        public enum EControlOrientation
        {
            None = 0,
            Left = 1,
            Right = 2
        }

        public float minimalSecondsBetweenAds;
        public int adsInterestStartDay;
        public int adsBannerStartDay;
        public int maxDayRewardedVideo;
        public string nextUpdateDate;
        public int chanceToMultiplyCoins;
        public float valueMultiplyCoins;
        public float startAfterTime;
        public float promoShowAfterAdd;
        public bool adsEnabled;
        public string minimalGameVersion; //An update should be forced to all players with lower version
        /// <summary>
        /// Receives every value assigned to Quality.
        /// </summary>
        private CQualitySettings qualitySettings = new CQualitySettings();

        private float _touchSensitivity;
        private int _quality;
        private EControlOrientation _controlOrientation;

        private List<string> listOfSupportedLanguages;
        /// <summary>
        /// Public, so writing it directly bypasses the property and nothing is saved; 0 means the
        /// language is detected automatically, and other values are positions in the language list
        /// plus one.
        /// </summary>
        public int _supportedLanguageIndex;
        private float _masterVolume;
        private int _actualGun;
        private int _lastGift;

        public CGameSettings(CGameTesting gameTesting = null) {
            // Assigning through the properties writes each value straight back to prefs and saves
            // it; the defaults are sensitivity 3.5, volume 0.5 and left-hand controls.
            TouchSensitivity = CPlayerPrefsX.GetFloat(CPlayerPrefsInfo.C_SENSITIVITY, 3.5f);
            MasterVolume = CPlayerPrefsX.GetFloat(CPlayerPrefsInfo.C_MASTER_VOLUME, 0.5f);
            ControlOrientation = (EControlOrientation)CPlayerPrefsX.GetInt(CPlayerPrefsInfo.C_CONTROL_ORIENTATION, (int)EControlOrientation.Left);
            // The language, gun and gift values go to the fields directly, so nothing is written
            // back or saved here.
            _supportedLanguageIndex = CPlayerPrefsX.GetInt(CPlayerPrefsInfo.C_LANGUAGE, 0);
            _actualGun = CPlayerPrefsX.GetInt(CPlayerPrefsInfo.C_ACTUAL_GUN, 0);
            _lastGift = CPlayerPrefsX.GetInt(CPlayerPrefsInfo.C_LAST_GIFT, 0);

            // The default quality is 1 on mobile and 2 on standalone; on other platforms _quality
            // stays 0 and SetQuality is never called.
            if (CSolvoTix.Platform.IsMobile()) {
                Quality = CPlayerPrefsX.GetInt(CPlayerPrefsInfo.C_QUALITY, 1);
            } else if (CSolvoTix.Platform.IsStandalone()) {
                Quality = CPlayerPrefsX.GetInt(CPlayerPrefsInfo.C_QUALITY, 2);
            }

            // Cached here and reloaded by RefreshLanguage if it is null.
            this.listOfSupportedLanguages = CSingleton<CTranslation>.Instance.GetSuppotedLanguages();
            
            // Runs last, after all stored settings are loaded.
            this.ReloadOnlineSettings();
        }

        public string MinimalGameVersion
        {
            // Reads prefs each time rather than the public minimalGameVersion field, and returns
            // empty if nothing was saved.
            get { return CPlayerPrefsX.GetString(CPlayerPrefsInfo.C_MINIMAL_GAME_VERSION, string.Empty); }
            set
            {
                CPlayerPrefsX.SetString(CPlayerPrefsInfo.C_MINIMAL_GAME_VERSION, value);
                CPlayerPrefsX.Save();
            }
        }

        public float TouchSensitivity
        {
            get { return _touchSensitivity; }
            set
            {
                _touchSensitivity = value;
                CPlayerPrefsX.SetFloat(CPlayerPrefsInfo.C_SENSITIVITY, value);
                CPlayerPrefsX.Save();
            }
        }

        public int Quality
        {
            get { return _quality; }
            set
            {
                _quality = value;
                // The quality level is applied before it is persisted.
                qualitySettings.SetQuality(_quality);
                CPlayerPrefsX.SetInt(CPlayerPrefsInfo.C_QUALITY, value);
                CPlayerPrefsX.Save();
            }
        }

        public EControlOrientation ControlOrientation
        {
            get { return _controlOrientation; }
            set
            {
                _controlOrientation = value;
                CPlayerPrefsX.SetInt(CPlayerPrefsInfo.C_CONTROL_ORIENTATION, (int)value);
                CPlayerPrefsX.Save();
            }
        }

        public int SupportedLanguageIndex
        {
            get { return _supportedLanguageIndex; }
            set
            {
                _supportedLanguageIndex = value;
                CPlayerPrefsX.SetInt(CPlayerPrefsInfo.C_LANGUAGE, _supportedLanguageIndex);
                CPlayerPrefsX.Save();
            }
        }

        public void RefreshLanguage()
        {
            if (this.listOfSupportedLanguages == null)
            {
                this.listOfSupportedLanguages = CSingleton<CTranslation>.Instance.GetSuppotedLanguages();
            }

            // Index 0 clears the language so the translation service picks one, then stores what
            // it chose as a one-based index.
            if (this.SupportedLanguageIndex == 0)
            {
                CSingleton<CTranslation>.Instance.SetLanguage(null);

                //detect a set it up manually
                if (this.listOfSupportedLanguages.Contains(CSingleton<CTranslation>.Instance.CurrentLanguage))
                {
                    // The list must contain the exact name, but FindIndex then matches by
                    // substring; for example, with list ["en","cs"] and current "cs", the index is
                    // 1 + 1 = 2.
                    this.SupportedLanguageIndex = listOfSupportedLanguages.FindIndex(a => a.Contains(CSingleton<CTranslation>.Instance.CurrentLanguage)) + 1;
                }
                else
                {
                    // Falls back to the first entry containing "en"; if there is none, FindIndex
                    // gives -1, the index stays 0 and detection runs again next time.
                    this.SupportedLanguageIndex = listOfSupportedLanguages.FindIndex(a => a.Contains("en")) + 1;
                }
            }
            else
            {
                string tmpSetlang = null;

                for (int i = 0; i < this.listOfSupportedLanguages.Count; i++)
                {
                    // Picks the entry at index minus one; an index past the end leaves tmpSetlang
                    // null, which is then passed to SetLanguage.
                    if (i == this.SupportedLanguageIndex - 1)
                    {
                        tmpSetlang = this.listOfSupportedLanguages[i];
                    }
                }

                CSingleton<CTranslation>.Instance.SetLanguage(tmpSetlang);
            }
        }

        public float MasterVolume
        {
            get { return _masterVolume; }
            set
            {
                _masterVolume = value;
                CPlayerPrefsX.SetFloat(CPlayerPrefsInfo.C_MASTER_VOLUME, value);
                CPlayerPrefsX.Save();
            }
        }

        public int Actualgun
        {
            get { return _actualGun; }
            set
            {
                _actualGun = value;
                CPlayerPrefsX.SetInt(CPlayerPrefsInfo.C_ACTUAL_GUN, value);
                CPlayerPrefsX.Save();
            }
        }

        public int LastGift
        {
            get { return _lastGift; }
            set
            {
                _lastGift = value;
                CPlayerPrefsX.SetInt(CPlayerPrefsInfo.C_LAST_GIFT, value);
                CPlayerPrefsX.Save();
            }
        }

        public void EnableDisplayTimeout(bool pEnable)
        {
            // true sets NeverSleep so the screen stays on; false returns to the device's own
            // timeout.
            if (pEnable) {
                Screen.sleepTimeout = SleepTimeout.NeverSleep;
            } else {
                Screen.sleepTimeout = SleepTimeout.SystemSetting;
            }
        }
        
        public void ReloadOnlineSettings()
        {
            COnlineSettings tmpOnlineSettings = CSingleton<COnlineSettings>.Instance;

            // Each key that the online service does not supply falls back to the hard-coded
            // default in its branch.
            if (!tmpOnlineSettings.FloatSetting("minimalSecondsBetweenAds", out this.minimalSecondsBetweenAds))
            {
                this.minimalSecondsBetweenAds = 120;
            }

            if (!tmpOnlineSettings.StringSetting("nextUpdate", out this.nextUpdateDate))
            {
                this.nextUpdateDate = string.Empty;
            }

            if (!tmpOnlineSettings.FloatSetting("promoShowAfterAdd", out this.promoShowAfterAdd))
            {
                this.promoShowAfterAdd = 5.0f;
            }

            if (!tmpOnlineSettings.IntSetting("adsInterestStartDay", out this.adsInterestStartDay))
            {
                this.adsInterestStartDay = 10;
            }

            if (!tmpOnlineSettings.IntSetting("adsBannerStartDay", out this.adsBannerStartDay))
            {
                this.adsBannerStartDay = 1000000;
            }

            if (!tmpOnlineSettings.IntSetting("maxDayRewardedVideo", out this.maxDayRewardedVideo))
            {
                this.maxDayRewardedVideo = 6;
            }

            if (!tmpOnlineSettings.IntSetting("chanceToMultiplyCoins", out this.chanceToMultiplyCoins))
            {
                this.chanceToMultiplyCoins = 20;
            }

            if (!tmpOnlineSettings.FloatSetting("valueMultiplyCoins", out this.valueMultiplyCoins))
            {
                this.valueMultiplyCoins = 2f;
            }

            // Only a value that is received is persisted through MinimalGameVersion; when it is
            // absent, the version stored in earlier sessions stays in prefs.
            if (tmpOnlineSettings.StringSetting("minimalVersion", out this.minimalGameVersion))
            {
                this.MinimalGameVersion = this.minimalGameVersion;
            }

            // The local AdsDisabled pref overrides the online flag; otherwise the online
            // adsEnabled is used, and it defaults to true when missing.
            var tmpAdsAreDisabled = CPlayerPrefsX.GetBool("AdsDisabled", false);
            if (tmpAdsAreDisabled)
            {
                this.adsEnabled = false;
            }
            else
            {
                if (!tmpOnlineSettings.BoolSetting("adsEnabled", out this.adsEnabled))
                {
                    this.adsEnabled = true;
                }
            }
        }
    }
}
