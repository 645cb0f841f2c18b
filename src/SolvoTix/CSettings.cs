/*
 * Keeps the applied settings object and a separate CurrentChanges copy that the UI edits before
 * committing. Init loads Graphics.json from a Config folder under Application.dataPath, falling
 * back to defaults, applies every data set, then copies the applied values into CurrentChanges.
 * ApplyChanges merges the edits, raises OnApply, writes the JSON and resyncs the copy, while
 * DiscardChanges only resyncs it.
 */
using System;
using System.IO;
using UnityEngine;

namespace SolvoTix
{
  public class CSettings<TData> where TData : CSettingsWrapper<TData>, new()
  {
    public TData CurrentChanges { get; private set; }
    public TData SettingsData => settingsData;

    private readonly string configFileName = "Graphics.json";
    private TData settingsData = new TData();

    public event Action<TData> OnApply;

    public void Init()
    {
      TryLoadFromFile();
      // Must follow TryLoadFromFile, which creates CurrentChanges; before that call CurrentChanges
      // is null.
      ResetCurrentChanges();
    }

    public void ApplyChanges()
    {
      settingsData.Apply(CurrentChanges);
      OnApply?.Invoke(settingsData);

      SaveToFile();

      ResetCurrentChanges();
    }

    public void DiscardChanges()
    {
      ResetCurrentChanges();
    }

    public void LoadDefaults(CSettingsDataBase pDataSet)
    {
      settingsData.LoadDefaults(pDataSet);
      ResetCurrentChanges();
    }

    public void ResetCurrentChanges()
    {
      CurrentChanges.Clone(settingsData);
    }

    private string GetPathToConfigFile()
    {
      var path = Path.Combine(Application.dataPath, "Config");
      if (!Directory.Exists(path))
      {
        try
        {
          Directory.CreateDirectory(path);
        }
        catch (Exception e)
        {
          // A failed create is only logged; the path is still returned, and the later read or
          // write reports its own error.
          CDebug.LogError(e);
        }
      }

      path = Path.Combine(path, configFileName);
      return path;
    }

    public void InitDefaults(CSettingsDataBase pDataSet)
    {
      settingsData.LoadDefaults(pDataSet);

      SaveToFile();
    }

    public void InitDefaults()
    {
      settingsData.LoadAllDefaults();

      SaveToFile();
    }

    private void TryLoadFromFile()
    {
      var path = GetPathToConfigFile();

      if (File.Exists(path))
      {
        try
        {
          var data = File.ReadAllText(path);
          var instance = JsonUtility.FromJson<TData>(data);

          settingsData = instance;
        }
        catch (Exception e)
        {
          // An unreadable or invalid file is replaced: InitDefaults writes the defaults back to
          // disk before the error is logged.
          InitDefaults();
          CDebug.LogError(e);
        }
      }
      else
      {
        InitDefaults();
      }

      // Runs on every path, so loaded or default values reach the engine at startup.
      settingsData.ApplyAll();
      CurrentChanges = new TData();
    }

    private void SaveToFile()
    {
      var path = GetPathToConfigFile();

      var json = JsonUtility.ToJson(settingsData);
      try
      {
        File.WriteAllText(path, json);
      }
      catch (Exception e)
      {
        CDebug.LogError(e);
      }
    }
  }

  [Serializable]
  public abstract class CSettingsWrapper<TClass> where TClass : CSettingsWrapper<TClass>
  {
    protected CSettingsDataBase[] settingsDataBases;

    protected CSettingsWrapper()
    {
      // Runs in each TData constructor, so every new instance, CurrentChanges included, gets its
      // data sets from the subclass.
      settingsDataBases = GetDataSets();
    }

    protected abstract CSettingsDataBase[] GetDataSets();
    public abstract void Apply(TClass pCurrentSettings);
    public abstract void Clone(TClass pFrom);

    public void ApplyAll()
    {
      for (int i = 0; i < settingsDataBases.Length; i++)
      {
        settingsDataBases[i].Apply();
      }
    }

    public void LoadDefaults(CSettingsDataBase pCurrentSettings)
    {
      pCurrentSettings.LoadDefaults();
      pCurrentSettings.Apply();
    }

    public void LoadAllDefaults()
    {
      for (int i = 0; i < settingsDataBases.Length; i++)
      {
        settingsDataBases[i].LoadDefaults();
        settingsDataBases[i].Apply();
      }
    }
  }

  [Serializable]
  public abstract class CSettingsDataBase : ICloneable
  {
    public abstract void LoadDefaults();

    public virtual void Apply()
    {
    }

    public object Clone()
    {
      // Shallow copy: reference-typed fields stay shared between the original and the clone.
      return MemberwiseClone();
    }
  }
}
