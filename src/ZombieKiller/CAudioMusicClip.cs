/*
 * Music clip asset whose id is its serialized EMusicClip value, returned as an int.
 */
namespace ZombieKiller
{
    using SolvoTix.Audio;
    using UnityEngine;
    [CreateAssetMenu (menuName= "Audio/MusicClip")]
    public class CAudioMusicClip : CAudioMusicClipBase
    {
        [SerializeField] private EMusicClip musicId;
        public override int GetMusicId()
        {
            return (int)musicId;
        }
    }
}
