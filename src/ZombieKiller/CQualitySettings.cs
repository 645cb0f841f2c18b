/*
 * Applies a quality level index to Unity's QualitySettings, including the expensive changes such
 * as anti-aliasing, and then sets the application's target frame rate.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CQualitySettings
    {
        public void SetQuality(int pQuality)
        {
            QualitySettings.SetQualityLevel(pQuality, true);

            // Every branch, including the default for any other index, sets the target frame rate
            // to -1, which is the platform's default rate.
            switch (pQuality)
            {
                case 0:
                    Application.targetFrameRate = -1;
                    break;
                case 1:
                    Application.targetFrameRate = -1;
                    break;
                case 2:
                    Application.targetFrameRate = -1;
                    break;

                default:
                    Application.targetFrameRate = -1;
                    break;
            }
        }
    }
}
