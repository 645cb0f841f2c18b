using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SolvoTix
{
	/// <summary>
	/// Obsluha vstupů
	/// </summary>
	[Serializable]
	public class CInputAxis : ICloneable
	{
		#region Public Members
		public KeyCode Positive;
		public KeyCode Negative;
		#endregion

		public object Clone()
		{
			return MemberwiseClone();
		}
	}

	public class CInputData<T> where T : CInputData<T>
	{
		#region Public Members
		public bool MouseInvert;
		public float MouseSensitivity;
		public Dictionary<int, KeyCode> Buttons;
		public Dictionary<int, CInputAxis> Axis;
		public Dictionary<int, string> UnityAxis;
		#endregion

		public CInputData()
		{
			Buttons = new Dictionary<int, KeyCode>(new IntDictionaryComparer());
			Axis = new Dictionary<int, CInputAxis>(new IntDictionaryComparer());
			UnityAxis = new Dictionary<int,string>(new IntDictionaryComparer());
		}

		/// <summary>
		/// Naklonování instance
		/// </summary>
		/// <param name="pSource">Zdrojová instance</param>
		public virtual void CloneFrom(T pSource)
		{
			foreach(KeyValuePair<int, KeyCode> button in pSource.Buttons)
			{
				Buttons.Add(button.Key, button.Value);
			}

			foreach (KeyValuePair<int, CInputAxis> axis in pSource.Axis)
			{
				Axis.Add(axis.Key, (CInputAxis)axis.Value.Clone());
			}

			foreach (KeyValuePair<int, string> unityAxis in pSource.UnityAxis)
			{
				UnityAxis.Add(unityAxis.Key, unityAxis.Value.Clone().ToString());
			}

			MouseInvert = pSource.MouseInvert;
			MouseSensitivity = pSource.MouseSensitivity;
		}
	}

	/// <summary>
	/// Serializační mezistupeň pro nastavení inputu
	/// </summary>
	[Serializable]
	public class CInputDataSerializer
	{
		#region Public Members
		public string Version;
		public bool MouseInvert;
		public float MouseSensitivity;
		public SButtonSerializer[] Buttons;
		public SAxisSerializer[] Axis;
		public SUnityAxisSerializer[] UnityAxis;
		#endregion

		/// <summary>
		/// Struktura určená pro serializaci klávysových bindingü
		/// </summary>
		[Serializable]
		public struct SButtonSerializer
		{
			public int Key;
			public KeyCode Value;
		}

		/// <summary>
		/// Struktura určená pro serializaci osových bindingü
		/// </summary>
		[Serializable]
		public struct SAxisSerializer
		{
			public int Key;
			public CInputAxis Value;
		}

		[Serializable]
		public struct SUnityAxisSerializer
		{
			public int Key;
			public string Value;
		}
	}

	/// <summary>
	/// Základní třída pro práci se vstupem
	/// </summary>
	/// <typeparam name="TInputData">Data</typeparam>
	/// <typeparam name="TSerializer">Serializační data</typeparam>
	public abstract class CInputBase<TInputData, TSerializer>
		where TInputData : CInputData<TInputData>, new()
		where TSerializer : CInputDataSerializer, new()
	{
		#region Private Members
		/// <summary>
		/// Serializační jméno souboru
		/// </summary>
		protected const string settingsFileName = "Input.json";
		/// <summary>
		/// Instance vlastních dat
		/// </summary>
		protected TInputData inputData;

		/// <summary>
		/// Default data
		/// </summary>
		private TInputData defaultSettings;

		/// <summary>
		/// Verze, při které došél k resetu nastavení
		/// </summary>
		protected abstract string versionReset { get; }
		/// <summary>
		/// Aktuální verze hry
		/// </summary>
		protected abstract string currentGameVersion { get; }
		#endregion

		#region Public Properties
		/// <summary>
		/// Rychlost otáčení myši
		/// </summary>
		public float MouseSensitivity 
		{
			get { return inputData.MouseSensitivity; }
		}

		/// <summary>
		/// Je myš přetočena
		/// </summary>
		public bool MouseInvert
		{
			get { return inputData.MouseInvert; }
		}
		#endregion

		#region Construktor
		/// <summary>
		/// Vytvoří instanci input manageru
		/// </summary>
		protected CInputBase()
		{
		}
		#endregion

		/// <summary>
		/// Inicializace
		/// </summary>
		public void Init()
		{
			inputData = new TInputData();
			LoadData();
		}

		#region Index Key
		/// <summary>
		/// Klávesa a všechny jím přidružené boost nebo osy
		/// </summary>
		/// <param name="pKeyId">Identifikátor klávesy</param>
		public bool GetKeyAny(int pKeyId)
		{
			KeyCode? key = HaveBinding(pKeyId);
                
			if (key != null)
			{
				if (Input.GetKey(key.Value) || Input.GetKeyDown(key.Value) || Input.GetKeyUp(key.Value))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Klávesa je stisknuta
		/// </summary>
		/// <param name="pKeyId">Identifikátor klávesy</param>
		public bool GetKey(int pKeyId)
		{
			KeyCode? key = HaveBinding(pKeyId);
			return (key != null) && Input.GetKey(key.Value);
		}

		/// <summary>
		/// Klávesa je stisknuta tentokrát - jen jedamí hodinu
		/// </summary>
		/// <param name="pKeyId">Identifikátor klávesy</param>
		public bool GetKeyDown(int pKeyId)
		{
			KeyCode? key = HaveBinding(pKeyId);
			return (key != null) && Input.GetKeyDown(key.Value);
		}

		/// <summary>
		/// Klávesa byla v tomto snímku uvolněna
		/// </summary>
		/// <param name="pKeyId">Identifikátor klávesy</param>
		public bool GetKeyUp(int pKeyId)
		{
			KeyCode? key = HaveBinding(pKeyId);
			return (key != null) && Input.GetKeyUp(key.Value);
		}

		/// <summary>
		/// Vrací hodnotu osy klávesnice|vstupu se surovým daty
		/// </summary>
		/// <param name="pAxis">Identifikátor osy</param>
		/// <returns>Hodnota osy mezi [-1, 1]</returns>
		public float GetAxisRaw(int pAxis)
		{
			CInputAxis value;
			if (inputData.Axis.TryGetValue(pAxis, out value))
			{
				float returnValue = 0.0f;
				if (Input.GetKey(inputData.Axis[pAxis].Positive))
					returnValue = 1.0f;
				if (Input.GetKey(inputData.Axis[pAxis].Negative))
					returnValue = -1.0f;

				return returnValue;
			}
			else
			{
				string unityValue;
				if (inputData.UnityAxis.TryGetValue(pAxis, out unityValue))
				{
					return Input.GetAxisRaw(unityValue);
				}
				else
				{
					Debug.LogError(string.Format("Axis s id {0} není definována v Input Manageru", pAxis));
				}
			}

			return 0.0f;
		}

		#endregion Index Key

		#region Public Members
		/// <summary>
		/// Nastaví default hodnoty
		/// </summary>
		public void SetupDefaults()
		{
			inputData = new TInputData();

			for (int cycle = 0; cycle < Enum.GetNames(typeof(EInputType)).Length; cycle++)
			{
				SetupDefaults((EInputType)cycle);
			}

			SaveData();
		}

		/// <summary>
		/// Uloží nastavení zpět do konfigu
		/// </summary>
		public void SaveChanges()
		{
			SaveData();
			SaveDefaults();
		}

		/// <summary>
		/// Zahodit všechny nastavení
		/// </summary>
		public void DiscardSettings()
		{
			inputData = new TInputData();
			inputData.CloneFrom(defaultSettings);
		}

		/// <summary>
		/// Nastavuje otočení myši
		/// </summary>
		public void SetMouseInvert(bool pState)
		{
			inputData.MouseInvert = pState;
		}

		/// <summary>
		/// Nastavuje hodnotu otáček myši
		/// </summary>
		public void SetMouseSensitivity(float pValue)
		{
			inputData.MouseSensitivity = Mathf.Clamp(pValue, this.GetMinSensitivity(), this.GetMaxSensitivity());
		}

		/// <summary>
		/// Nalezení klávesy1
		/// </summary>
		public KeyCode GetKeyCode(int pKeyId)
		{
			KeyCode result;
			if (inputData.Buttons.TryGetValue(pKeyId, out result))
			{
				return result;
			}

			return result;
		}

		/// <summary>
		/// Nalezení klávesy nebo osy
		/// </summary>
		/// <param name="pPositive">Je osa kladná</param>
		public KeyCode GetKeyCode(int pKeyId, bool pPositive)
		{
			CInputAxis axis;
			if (inputData.Axis.TryGetValue(pKeyId, out axis))
			{
				return pPositive ? axis.Positive : axis.Negative;
			}

			return default(KeyCode);
		}

		/// <summary>
		/// Nastavuje klávesu
		/// </summary>
		public void ChangeButtonKey(int pButton, KeyCode pKeyCode)
		{
			this.FlushKey(pKeyCode);
			inputData.Buttons[pButton] = pKeyCode;
		}

		/// <summary>
		/// Změna os
		/// </summary>
		public void ChangeAxis(int pId, KeyCode? pPositiveKeyCode, KeyCode? pNegativeKeyCode)
		{
			CInputAxis axis;
			if (!inputData.Axis.TryGetValue(pId, out axis))
			{
				Debug.LogWarning(string.Format("Axis s id {0} neexistuje", pId));
				return;
			}

			if (pPositiveKeyCode != null)
			{
				FlushKey(pPositiveKeyCode.Value);
				axis.Positive = pPositiveKeyCode.Value;
			}
			if (pNegativeKeyCode != null)
			{
				FlushKey(pNegativeKeyCode.Value);
				axis.Negative = pNegativeKeyCode.Value;
			}
		}

		/// <summary>
		/// Pokud je kursor uzamknutý, viz Unity
		/// </summary>
		public bool LockCursor
		{
			get
			{
				return (Cursor.lockState == CursorLockMode.Locked);
			}
			set
			{
				Cursor.visible = !value;
				if (Cursor.lockState == (value ? CursorLockMode.Locked : CursorLockMode.None))
				{
					return;
				}
				Cursor.lockState = (value ? CursorLockMode.Locked : CursorLockMode.None);
			}
		}

		public abstract float GetMinSensitivity();
		public abstract float GetMaxSensitivity();
		protected abstract void SetupDefaults(EInputType pType);
		#endregion

		#region Private Members

		private string GetPathToConfigFile()
		{
			string path = null;
#if UNITY_EDITOR
			path = Path.Combine(Application.dataPath, "Config");
#else

			path = Path.Combine(Application.dataPath, "Config");
#endif
			if (!Directory.Exists(path))
			{
				try
				{
					Directory.CreateDirectory(path);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}

			return Path.Combine(path, settingsFileName);
		}
		#region Save Load
		private void LoadData()
		{
			//Načteme soubor s daty - pokud je
			string fileName = GetPathToConfigFile();
			if (File.Exists(fileName))
			{
				TSerializer helper;
				try
				{
					string data = File.ReadAllText(fileName);
					helper = JsonUtility.FromJson<TSerializer>(data);

					if (helper == null)
					{
						Debug.Log("Unable to load config");

						SetupDefaults();
						SaveDefaults();

						return;
					}
				}
				catch (Exception)
				{
					// This exception can occur if the config of the class is changed
					SetupDefaults();
					SaveDefaults();
					return;
				}

				bool invalidConfig = false;

				try
				{
					string versionString = helper != null && helper.Version != string.Empty ? helper.Version : "0.0";

					Version version = new Version(versionString);
					Version gameVersion = new Version(currentGameVersion);
					Version holdVerson = new Version(versionReset);

					invalidConfig = version != gameVersion && version <= holdVerson;
				}
				catch (Exception)
				{
					invalidConfig = true;

				}
				if (invalidConfig)
				{
					Debug.Log("Invalid config version");
					SetupDefaults();
					SaveDefaults();
					return;
				}

				//Naplní aktuální parametry pro práci se vstupem
				inputData.Buttons = new Dictionary<int, KeyCode>(new IntDictionaryComparer());

				for (int i = 0; i < helper.Buttons.Length; i++)
				{
					inputData.Buttons.Add(helper.Buttons[i].Key, helper.Buttons[i].Value);
				}

				inputData.Axis = new Dictionary<int, CInputAxis>(new IntDictionaryComparer());
				for (int i = 0; i < helper.Axis.Length; i++)
				{
					inputData.Axis.Add(helper.Axis[i].Key, helper.Axis[i].Value);
				}

				inputData.UnityAxis = new Dictionary<int, string>(new IntDictionaryComparer());
				for (int i = 0; i < helper.UnityAxis.Length; i++)
				{
					inputData.UnityAxis.Add(helper.UnityAxis[i].Key, helper.UnityAxis[i].Value);
				}

				LoadAditionalData(helper);
			}
			else
			{
				SetupDefaults();
			}
			SaveDefaults();
		}

		/// <summary>
		/// Načtení dodatečných dat
		/// </summary>
		/// <param name="pHelper">Dodatečná nastavení</param>
		protected virtual void LoadAditionalData(TSerializer pHelper)
		{
			this.inputData.MouseSensitivity = pHelper.MouseSensitivity;
			this.inputData.MouseInvert = pHelper.MouseInvert;
		}

		private void SaveDefaults()
		{
			defaultSettings = new TInputData();
			defaultSettings.CloneFrom(inputData);
		}

		/// <summary>
		/// Vrací instanci vlastních dat za účelem serializace
		/// </summary>
		/// <returns>Instance serializačních dat</returns>
		protected virtual TSerializer GetCurrentHelper()
		{
			TSerializer helper = new TSerializer();
			helper.Version = currentGameVersion;

			helper.Buttons = new CInputDataSerializer.SButtonSerializer[inputData.Buttons.Count];
			helper.Axis = new CInputDataSerializer.SAxisSerializer[inputData.Axis.Count];
			helper.UnityAxis = new CInputDataSerializer.SUnityAxisSerializer[inputData.UnityAxis.Count];

			int i = 0;
			foreach (KeyValuePair<int, KeyCode> button in inputData.Buttons)
			{
				helper.Buttons[i] = new CInputDataSerializer.SButtonSerializer
				{
					Key = button.Key,
					Value = button.Value
				};
				i++;
			}

			i = 0;
			foreach (KeyValuePair<int, CInputAxis> axis in inputData.Axis)
			{
				helper.Axis[i] = new CInputDataSerializer.SAxisSerializer
				{
					Key = axis.Key,
					Value = axis.Value
				};
				i++;
			}

			i = 0;
			foreach (KeyValuePair<int, string> unityAxis in inputData.UnityAxis)
			{
				helper.UnityAxis[i] = new CInputDataSerializer.SUnityAxisSerializer
				{
					Key = unityAxis.Key,
					Value = unityAxis.Value
				};
				i++;
			}

			helper.MouseSensitivity = inputData.MouseSensitivity;
			helper.MouseInvert = inputData.MouseInvert;
			return helper;
		}

		private void SaveData()
		{
			string fileName = GetPathToConfigFile();

			TSerializer helper = GetCurrentHelper();

			string jsonData = JsonUtility.ToJson(helper);
			try
			{
				File.WriteAllText(fileName, jsonData);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}


		#endregion Save Load

		#region Menu funkce
		/// <summary>
		/// Vrací klávesu přiřazenou danému buttonu
		/// </summary>
		private KeyCode? HaveBinding(int button)
		{
			KeyCode result;
			if (inputData != null && inputData.Buttons.TryGetValue(button, out result))
			{
				return result;
			}

			Debug.LogError(string.Format("Key s id {0} není definován!", button));
			return null;
		}

		/// <summary>
		/// Přidání buttonu
		/// </summary>
		protected void AddButton(int pid, KeyCode pKeyCode = default(KeyCode))
		{
			if (!inputData.Buttons.ContainsKey(pid))
			{
				inputData.Buttons.Add(pid, pKeyCode);
			}
			else
			{
				Debug.LogError(string.Format("Pokoušíš se znovu vložit button s id {0} do input manageru", pid));
			}
		}

		/// <summary>
		/// Přidání osy klávesnice|vstupu
		/// </summary>
		protected void AddAxis(int pAxisId, KeyCode pNegativeKey = default(KeyCode), KeyCode pPositiveKey = default(KeyCode))
		{
			if (!inputData.Axis.ContainsKey(pAxisId))
			{
				inputData.Axis.Add(pAxisId, new CInputAxis()
				{
					Positive = pPositiveKey,
					Negative = pNegativeKey
				});
			}
			else
			{
				Debug.LogError(string.Format("Pokoušíš se znovu vložit axis s id {0} do input manageru", pAxisId));
			}
		}

		/// <summary>
		/// Přidání osy klávesnice|vstupu
		/// </summary>
		/// <param name="pUnityAxis">Axis v unity input manageru</param>
		protected void AddUnityAxis(int pAxisId, string pUnityAxis)
		{
			if (!inputData.UnityAxis.ContainsKey(pAxisId))
			{
				inputData.UnityAxis.Add(pAxisId, pUnityAxis);
			}
			else
			{
				Debug.LogError(string.Format("Pokoušíš se znovu vložit axis s id {0} do input manageru", pAxisId));
			}
		}

		/// <summary>
		/// Odstrani obsah dat o dane klavese (kurz a osy)
		/// </summary>
		private bool FlushKey(KeyCode key)
		{
			//Nastavení nové klávesy pro akci
			//Mazání buttonú
			List<int> indexButtons = null;
			foreach (KeyValuePair<int, KeyCode> item in inputData.Buttons)
			{
				if (item.Value == key)
				{
					if (indexButtons == null)
					{
						indexButtons = new List<int>();
					}

					indexButtons.Add(item.Key);
				}
			}
			if (indexButtons != null)
			{
				int count = indexButtons.Count;
				for (int i = 0; i < count; i++)
				{
					inputData.Buttons[indexButtons[i]] = default(KeyCode);
				}
			}

			//Mazání os
			List<SAxisToRemove> indexAxis = null;
			foreach (KeyValuePair<int, CInputAxis> item in inputData.Axis)
			{
				if (item.Value.Negative == key)
				{
					if (indexAxis == null)
					{
						indexAxis = new List<SAxisToRemove>();
					}

					indexAxis.Add(new SAxisToRemove(item.Key, false));
				}
				if (item.Value.Positive == key)
				{
					if (indexAxis == null)
					{
						indexAxis = new List<SAxisToRemove>();
					}

					indexAxis.Add(new SAxisToRemove(item.Key, true));
				}
			}
			if (indexAxis != null)
			{
				int count = indexAxis.Count;
				for (int i = 0; i < count; i++)
				{
					CInputAxis axis = inputData.Axis[indexAxis[i].Key];
					if (indexAxis[i].Value)
					{
						axis.Positive = default(KeyCode);
					}
					else
					{
						axis.Negative = default(KeyCode);
					}
				}
			}

			return ((indexButtons != null) || (indexAxis != null));
		}

		private struct SAxisToRemove
		{
			public int Key;
			public bool Value;

			public SAxisToRemove(int pKey, bool pValue)
			{
				this.Key = pKey;
				this.Value = pValue;
			}
		}
		#endregion

		protected enum EInputType
		{
			Buttons,
			Axis,
			UnityAxis
		}

		#endregion Private Members
	}
}
