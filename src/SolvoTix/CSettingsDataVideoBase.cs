/*
 * Video settings data set that pushes its fields into Unity's QualitySettings and Screen when
 * Apply runs. Apply writes each engine value only when it differs from the stored one. Resolution
 * changes go through SetScreenResolution, which raises OnResolutionChange, and then the Lights and
 * Shadows enums are mapped to fixed presets. LoadDefaults turns vertical sync off, selects full
 * screen and takes the last entry of CUtils.GetAvalibleResolutions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolvoTix
{
  [Serializable]
  public class CSettingsDataVideoBase : CSettingsDataBase
  {
    public enum ETextureQuality
    {
      Low,
      Medium,
      Height,
      Ultra
    }

    public enum ELightsQuality
    {
      None,
      Low,
      Medium,
      Height,
      Ultra
    }

    public enum EShadowsQuality
    {
      None,
      Low,
      Medium,
      Height,
      Ultra
    }

    public enum EOverallQuality
    {
      Low,
      Medium,
      Height,
      Ultra
    }

    public bool FullScreen;
    public bool VerticalSync;
    public int Width;
    public int Height;

    public ETextureQuality Texture;
    public ELightsQuality Lights;
    public AnisotropicFiltering AnisotropicFiltering;
    public EShadowsQuality Shadows;
    /// <summary>
    /// The numeric value is passed straight to SetQualityLevel as an index into the project's
    /// quality levels.
    /// </summary>
    public EOverallQuality QualityLevel;

    public event Action OnResolutionChange;

    public override void Apply()
    {
      base.Apply();

      if (QualitySettings.GetQualityLevel() != (int) QualityLevel)
      {
        QualitySettings.SetQualityLevel((int) QualityLevel);
      }

      var vSync = VerticalSync ? 1 : 0;
      if (QualitySettings.vSyncCount != vSync)
      {
        QualitySettings.vSyncCount = vSync;
      }

      // Inverts the enum into a texture limit. With four names, Ultra (3) gives 4 - 3 - 1 = 0,
      // which means full-resolution textures, and Low (0) gives 3, the most reduced.
      var textureLimit = Enum.GetNames(typeof(ETextureQuality)).Length - (int) Texture - 1;
      if (QualitySettings.masterTextureLimit != textureLimit)
      {
        QualitySettings.masterTextureLimit = textureLimit;
      }

      if (QualitySettings.anisotropicFiltering != AnisotropicFiltering)
      {
        QualitySettings.anisotropicFiltering = AnisotropicFiltering;
      }

      // A mismatch in any one of width, height or full-screen mode resets all three together.
      if (Screen.width != Width || Screen.height != Height || Screen.fullScreen != FullScreen)
      {
        SetScreenResolution(Width, Height, FullScreen);
      }

      AppyLightsQuality(Lights);
      AppyShadowsQuality(Shadows);
    }

    public void SetAnisotropicFiltering(bool pValue)
    {
      AnisotropicFiltering = pValue ? AnisotropicFiltering.ForceEnable : AnisotropicFiltering.Disable;
    }

    public void SetResolution(int pWidth, int pHeight)
    {
      Width = pWidth;
      Height = pHeight;
    }

    public override void LoadDefaults()
    {
      VerticalSync = false;
      FullScreen = true;

      SetDefaultResolution();
    }

    private void SetScreenResolution(int pWidth, int pHeight, bool pFullScreen)
    {
      Screen.SetResolution(pWidth, pHeight, pFullScreen);
      PlayerPrefs.Save();
      OnResolutionChange?.Invoke();
    }

    private void SetDefaultResolution()
    {
      List<Resolution> avalibleResolutions = CUtils.GetAvalibleResolutions();

      // Uses the last list entry; an empty list makes the index -1, and the List indexer then
      // throws.
      SetResolution(avalibleResolutions[avalibleResolutions.Count - 1].width, avalibleResolutions[avalibleResolutions.Count - 1].height);
    }

    private void AppyShadowsQuality(EShadowsQuality pQuality)
    {
      // Shadowmask mode is set to DistanceShadowmask for every level, before the per-level values
      // are written.
      QualitySettings.shadowmaskMode = ShadowmaskMode.DistanceShadowmask;

      // Each level steps up distance, cascades or resolution. Low uses 50 units with no cascades,
      // and Medium and Height use 100 units with four cascades, Height raising resolution to
      // Medium. Ultra doubles the distance to 200.
      switch (pQuality)
      {
        case EShadowsQuality.None:
          QualitySettings.shadows = ShadowQuality.Disable;
          QualitySettings.shadowDistance = 0;
          QualitySettings.shadowCascades = 0;
          QualitySettings.shadowResolution = ShadowResolution.Low;
          break;
        case EShadowsQuality.Low:
          QualitySettings.shadows = ShadowQuality.All;
          QualitySettings.shadowDistance = 50;
          QualitySettings.shadowCascades = 0;
          QualitySettings.shadowResolution = ShadowResolution.Low;
          break;
        case EShadowsQuality.Medium:
          QualitySettings.shadows = ShadowQuality.All;
          QualitySettings.shadowDistance = 100;
          QualitySettings.shadowCascades = 4;
          QualitySettings.shadowResolution = ShadowResolution.Low;
          break;
        case EShadowsQuality.Height:
          QualitySettings.shadows = ShadowQuality.All;
          QualitySettings.shadowDistance = 100;
          QualitySettings.shadowCascades = 4;
          QualitySettings.shadowResolution = ShadowResolution.Medium;
          break;
        case EShadowsQuality.Ultra:
          QualitySettings.shadows = ShadowQuality.All;
          QualitySettings.shadowDistance = 200;
          QualitySettings.shadowCascades = 4;
          QualitySettings.shadowResolution = ShadowResolution.Medium;
          break;
        default:
          // Reached only for an integer outside the declared members that was cast into the enum.
          throw new ArgumentOutOfRangeException();
      }
    }

    private void AppyLightsQuality(ELightsQuality pQuality)
    {
      // Maps each level to a pixel light limit: 0, 2, 5, 10 and 15, from None to Ultra.
      switch (pQuality)
      {
        case ELightsQuality.None:
          QualitySettings.pixelLightCount = 0;
          break;
        case ELightsQuality.Low:
          QualitySettings.pixelLightCount = 2;
          break;
        case ELightsQuality.Medium:
          QualitySettings.pixelLightCount = 5;
          break;
        case ELightsQuality.Height:
          QualitySettings.pixelLightCount = 10;
          break;
        case ELightsQuality.Ultra:
          QualitySettings.pixelLightCount = 15;
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }
  }
}
