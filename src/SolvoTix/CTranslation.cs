/*
 * The game's texts in each supported language. Init reads the table from the TextAsset
 * "Translations" in Resources: {"languages": ["en", ...], "texts": {"Key": {"en": "...", ...}}}. The
 * first language is the default. SetLanguage picks a language (null: the device's language when
 * supported, else the default) and raises OnLanguageChanged. GetText answers the text of the current
 * language, falls back to the default language, and answers the key itself (with a warning) when no
 * language has it; format arguments are put in with string.Format.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace SolvoTix
{
	[CSingleton(true)]
	public class CTranslation : CSingleton<CTranslation>
	{
		#region Nested Types
		/// <summary>How a text is shown beyond its letters.</summary>
		public enum TextShowModifier
		{
			none
		}

		/// <summary>A show modifier of a text and its parameter.</summary>
		public struct ShowModifier
		{
			public TextShowModifier modifier;
			public float value;
		}
		#endregion

		#region Constants
		private const string TABLE_RESOURCE = "Translations";
		private const string DEFAULT_LANGUAGE = "en";
		#endregion

		#region Fields
		/// <summary>language code → key → text</summary>
		private readonly Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>();
		private readonly List<string> languages = new List<string>();
		private string currentLanguage = DEFAULT_LANGUAGE;
		#endregion

		#region Events
		/// <summary>Raised by SetLanguage, with this translation.</summary>
		public event Action<CTranslation> OnLanguageChanged;
		#endregion

		#region Properties
		/// <summary>Code of the current language, e.g. "en".</summary>
		public string CurrentLanguage
		{
			get { return this.currentLanguage; }
		}

		private string DefaultLanguage
		{
			get { return this.languages.Count > 0 ? this.languages[0] : DEFAULT_LANGUAGE; }
		}
		#endregion

		#region Init
		protected override void Init()
		{
			this.LoadTable();
			this.currentLanguage = this.DetectLanguage();
		}

		private void LoadTable()
		{
			this.texts.Clear();
			this.languages.Clear();

			TextAsset tmpAsset = Resources.Load<TextAsset>(TABLE_RESOURCE);
			if (tmpAsset == null)
			{
				Debug.LogError("CTranslation: the table " + TABLE_RESOURCE + " is not in Resources");
				return;
			}

			try
			{
				JObject tmpRoot = JObject.Parse(tmpAsset.text);
				JArray tmpLanguages = tmpRoot["languages"] as JArray;
				if (tmpLanguages != null)
				{
					foreach (JToken tmpLanguage in tmpLanguages)
					{
						this.AddLanguage((string)tmpLanguage);
					}
				}

				JObject tmpTexts = tmpRoot["texts"] as JObject;
				if (tmpTexts != null)
				{
					foreach (JProperty tmpKey in tmpTexts.Properties())
					{
						JObject tmpEntry = tmpKey.Value as JObject;
						if (tmpEntry == null)
						{
							continue;
						}
						foreach (JProperty tmpText in tmpEntry.Properties())
						{
							this.AddLanguage(tmpText.Name);
							this.texts[tmpText.Name][tmpKey.Name] = (string)tmpText.Value;
						}
					}
				}
			}
			catch (Exception tmpException)
			{
				Debug.LogError("CTranslation: the table " + TABLE_RESOURCE + " can't be read: " + tmpException.Message);
			}
		}

		private void AddLanguage(string pLanguage)
		{
			if (string.IsNullOrEmpty(pLanguage) || this.texts.ContainsKey(pLanguage))
			{
				return;
			}
			this.languages.Add(pLanguage);
			this.texts.Add(pLanguage, new Dictionary<string, string>());
		}
		#endregion

		#region Public Methods
		/// <summary>Codes of the languages of the table, the default first.</summary>
		public List<string> GetSuppotedLanguages()
		{
			return new List<string>(this.languages);
		}

		/// <summary>
		/// Switches to pLanguage (null or empty: the device's language) and raises OnLanguageChanged.
		/// An unsupported language falls back to the default one.
		/// </summary>
		public void SetLanguage(string pLanguage)
		{
			if (string.IsNullOrEmpty(pLanguage))
			{
				this.currentLanguage = this.DetectLanguage();
			}
			else if (this.texts.ContainsKey(pLanguage))
			{
				this.currentLanguage = pLanguage;
			}
			else
			{
				Debug.LogWarning("CTranslation: language " + pLanguage + " is not supported, using " + this.DefaultLanguage);
				this.currentLanguage = this.DefaultLanguage;
			}

			if (this.OnLanguageChanged != null)
			{
				this.OnLanguageChanged(this);
			}
		}

		/// <summary>
		/// Text of pKey in the current language, with pArgs put in its {0}, {1}... An empty key gives
		/// null; a key no language has gives the key itself.
		/// </summary>
		public string GetText(string pKey, params object[] pArgs)
		{
			if (string.IsNullOrEmpty(pKey))
			{
				return null;
			}

			string tmpText;
			if (!this.TryGetText(this.currentLanguage, pKey, out tmpText) && !this.TryGetText(this.DefaultLanguage, pKey, out tmpText))
			{
				Debug.LogWarning("CTranslation: no text for the key " + pKey);
				return pKey;
			}

			if (pArgs == null || pArgs.Length == 0)
			{
				return tmpText;
			}

			try
			{
				return string.Format(tmpText, pArgs);
			}
			catch (FormatException)
			{
				Debug.LogWarning("CTranslation: the text of " + pKey + " does not fit its arguments");
				return tmpText;
			}
		}

		/// <summary>
		/// The show modifier of pKey; false (and none) when the text has none. The table defines no
		/// modifiers, so every text is shown as it is.
		/// </summary>
		public bool GetTextShowModifier(string pKey, out ShowModifier pShowModifier)
		{
			pShowModifier = new ShowModifier { modifier = TextShowModifier.none, value = 0f };
			return false;
		}
		#endregion

		#region Private Methods
		private bool TryGetText(string pLanguage, string pKey, out string pText)
		{
			Dictionary<string, string> tmpTexts;
			if (pLanguage != null && this.texts.TryGetValue(pLanguage, out tmpTexts) && tmpTexts.TryGetValue(pKey, out pText))
			{
				return true;
			}
			pText = null;
			return false;
		}

		/// <summary>The device's language when the table has it, else the default language.</summary>
		private string DetectLanguage()
		{
			string tmpCode = LanguageCode(Application.systemLanguage);
			if (tmpCode != null && this.texts.ContainsKey(tmpCode))
			{
				return tmpCode;
			}
			return this.DefaultLanguage;
		}

		private static string LanguageCode(SystemLanguage pLanguage)
		{
			switch (pLanguage)
			{
				case SystemLanguage.English:
					return "en";
				case SystemLanguage.Czech:
					return "cs";
			}
			return null;
		}
		#endregion
	}
}
