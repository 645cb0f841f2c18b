/*
 * Holds the NavMeshSurface components baked for a map and picks one of them for an enemy's agent
 * type. When no surface exists for the enemy's own type, it matches by agent radius instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace ZombieKiller
{
    /// <summary>
    /// Správce navmeshů pro danou mapu.
    /// Pokud mám v dané mapě více vygenerovaných navmeshů se stejným nastavením (rozměr enemáků, skok ... a pod),
    /// tak je můžu do tohoto správce nahodit a on mi mermich pak poradí, který agent
    /// je nejvhodnější pro daného nepřítele.
    /// 
    /// </summary>
    public class CNavmeshManager : CExtendedMonoBehaviour
    {
        [SerializeField]
        [Tooltip("Vygenerované navmeshe pro tuto mapu.")]
        private List<NavMeshSurface> surfaces = new List<NavMeshSurface>();

        /// <summary>
        /// Surfaces set in the inspector take priority; child surfaces are collected only when the
        /// list is left empty.
        /// </summary>
        private void Awake()
        {
            if(surfaces.Count == 0)
            {
                var findSurfaces = GetComponentsInChildren<NavMeshSurface>();
                foreach(NavMeshSurface tmpSurface in findSurfaces)
                {
                    surfaces.Add(tmpSurface);
                }
            }
        }

        /// <summary>
        /// Pokud v manažerovi budou graphy s více koly s různým rozměrem, tak vrátí vhodného agenta pro daný rozměr.
        /// </summary>
        public int GetMostSuitableSurfaceAgentId(int pCurrentAgentId, float pRadius)
        {
            // If any surface was baked for the current agent type, that type is kept unchanged.
            foreach(NavMeshSurface tmpSurface in surfaces)
            {
                if(tmpSurface.agentTypeID == pCurrentAgentId)
                {
                    return pCurrentAgentId;
                }
            }

            //surface na daném currentAgentu neexistuje, najdu nejvhodnějšího k danému objektu
            int bestAgentId = 0;
            // Starting bound for the search: every radius difference below it replaces the best
            // choice. With no surfaces the method returns 0.
            float minValue = 666f;

            foreach(NavMeshSurface tmpSurface in surfaces)
            {
                NavMeshBuildSettings tmpSettings = NavMesh.GetSettingsByID(tmpSurface.agentTypeID);
                // The strict less-than keeps the earlier surface when two are tied. For example,
                // surfaces with radii 0.3 and 0.8 and a pRadius of 0.5 give differences of 0.2 and
                // 0.3, so the agent ID of the 0.3 surface wins.
                if(Mathf.Abs(pRadius - tmpSettings.agentRadius) < minValue)
                {
                    minValue = Mathf.Abs(pRadius - tmpSettings.agentRadius);
                    bestAgentId = tmpSurface.agentTypeID;
                }
            }

            return bestAgentId;
        }
    }
}
