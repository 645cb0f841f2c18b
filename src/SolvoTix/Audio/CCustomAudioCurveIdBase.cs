/*
 * Marks an AudioSource under the sound manager as the template of a custom roll-off: sounds whose
 * clip asks for this curve id play with the template's roll-off mode, distances and curve.
 */
using UnityEngine;

namespace SolvoTix.Audio
{
	[RequireComponent(typeof(AudioSource))]
	public abstract class CCustomAudioCurveIdBase : MonoBehaviour
	{
		#region Public Methods
		public abstract int GetCurveId();
		#endregion
	}
}
