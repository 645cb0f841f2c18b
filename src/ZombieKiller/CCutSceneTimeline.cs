/*
 * Component whose single public method passes cut-scene ending to the game-wide cut-scene
 * manager's EndCutscene.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CCutSceneTimeline : CExtendedMonoBehaviour
    {
        #region Methods
        [Beebyte.Obfuscator.SkipRename]
        public void EndCutScene()
        {
            CSingleton<CZombieKiller>.Instance.cutScenesManager.EndCutscene();
        }
        #endregion
    }
}
