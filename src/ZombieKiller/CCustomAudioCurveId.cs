/*
 * Lets an inspector-chosen ECustomCurveId be read by the audio library as a plain integer curve
 * id.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CCustomAudioCurveId : SolvoTix.Audio.CCustomAudioCurveIdBase
    {
        [SerializeField]
        private ECustomCurveId id;

        public override int GetCurveId()
        {
            return (int)id;
        }
    }
}
