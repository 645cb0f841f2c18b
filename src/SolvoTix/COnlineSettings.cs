/*
 * Holds one settings JSON string in a singleton and keeps it in PlayerPrefs between sessions. Init
 * reloads the saved string through SaveSettings. SaveSettings stores the raw text and parses it
 * into a key/value dictionary with Json.Deserialize. Settings<TClass> maps the raw text onto a
 * class with JsonUtility. The typed getters read a string entry and parse it, returning false when
 * the key is missing or the text does not parse.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SolvoTix
{
    [SolvoTix.CSingletonAttribute(true)]
    public class COnlineSettings : CSingleton<COnlineSettings>
    {
        const string prefsSettingsJson = "onlineSettingsJson";

        [SerializeField]
        private string settingsJson = string.Empty;

        private Dictionary<string, object> settings = new Dictionary<string, object>();

        protected override void Init()
        {
            // Passes the stored text back through SaveSettings, so the dictionary is rebuilt and
            // the same string is written again.
            this.SaveSettings(PlayerPrefs.GetString(prefsSettingsJson, string.Empty));
        }

        public void SaveSettings(string settingsJson)
        {
            // Empty or null input clears both the text and the dictionary and saves an empty
            // string.
            if (String.IsNullOrEmpty(settingsJson))
            {
                this.settingsJson = string.Empty;
                this.settings?.Clear();
                PlayerPrefs.SetString(prefsSettingsJson, this.settingsJson);
                return;
            }
            this.settingsJson = settingsJson;
            // If the JSON root is not an object, the "as" cast yields null, which StringSetting
            // handles by reporting every key as missing.
            this.settings = Json.Deserialize(this.settingsJson) as Dictionary<string, object>;
            PlayerPrefs.SetString(prefsSettingsJson, this.settingsJson);
        }

        public TClass Settings<TClass>() where TClass: class
        {
            if (String.IsNullOrEmpty(this.settingsJson))
                return null;

            // JsonUtility fills only the serializable fields of TClass and creates a new object on
            // every call.
            return JsonUtility.FromJson<TClass>(this.settingsJson);
        }

        public bool StringSetting(string key, out string value)
        {
            if (this.settings == null)
            {
                value = string.Empty;
                return false;
            }

            var success = this.settings.TryGetValue(key, out var storedValue);
            if (success)
            {
                // The direct cast throws when the stored value is not a string, so every setting
                // read this way must be a JSON string.
                value = (string)storedValue;
                return true;
            }
            value = string.Empty;
            return false;
        }

        public bool IntSetting(string key, out int value)
        {
            var success = this.StringSetting(key, out string storedValue);
            if (success)
            {
                // int.TryParse uses the current culture and returns false with value 0 on text
                // such as "12.5".
                return int.TryParse(storedValue, out value);
            }
            value = 0;
            return false;
        }

        public bool FloatSetting(string key, out float value)
        {
            var success = this.StringSetting(key, out string storedValue);
            if (success)
            {
                return float.TryParse(storedValue, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            }
            value = 0;
            return false;
        }

        public bool BoolSetting(string key, out bool value)
        {
            var success = this.StringSetting(key, out string storedValue);
            if (success)
            {
                // Accepts "true" or "false" in any letter case, with surrounding whitespace
                // allowed.
                return bool.TryParse(storedValue, out value);
            }
            value = false;
            return false;
        }
    }
}
