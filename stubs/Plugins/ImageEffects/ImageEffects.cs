// Stand-in for the Standard Assets image effects (UnityStandardAssets.ImageEffects): camera effect components that can be switched on and off and draw nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	/// <summary>
	/// Base of the camera post effects.
	/// </summary>
	public class PostEffectsBase : MonoBehaviour
	{
	}

	/// <summary>
	/// Colour correction by curves.
	/// </summary>
	public class ColorCorrectionCurves : PostEffectsBase
	{
	}

	/// <summary>
	/// Vignette and chromatic aberration.
	/// </summary>
	public class VignetteAndChromaticAberration : PostEffectsBase
	{
	}

	/// <summary>
	/// Bloom, the optimised version.
	/// </summary>
	public class BloomOptimized : PostEffectsBase
	{
	}
}
