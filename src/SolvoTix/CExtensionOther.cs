/*
 * Unity helpers that fetch a component or add it when it is absent, and fetch a component only
 * while it is active and enabled. An inclusive integer range test is included too.
 */
using UnityEngine;

namespace SolvoTix {
    public static class CExtensionOther {

        public static T GetOrAddComponent<T> (this Component child) where T : Component {
            T result = child.GetComponent<T> ();
            // Unity's bool conversion is false for a missing or destroyed component, so either
            // case adds a new one.
            if (!result) {
                result = child.gameObject.AddComponent<T> ();
            }
            return result;
        }

        public static T GetOrAddComponent<T> (this GameObject pGo) where T : Component {
            T result = pGo.GetComponent<T>();
            if (!result) {
                result = pGo.AddComponent<T>();
            }
            return result;
        }

        public static bool TryGetObjectComponent<T>(GameObject pGo, out T pComponent) where T : MonoBehaviour {
            if (pGo == null) {
                CDebug.LogError("pGo is null");
                pComponent = null;
                return false;
            }

            var component = pGo.GetComponent<T>();
            // A component that is inactive or disabled counts as not found.
            if (component && component.isActiveAndEnabled == true) {
                pComponent = component;
                return true;
            }

            pComponent = null;
            return false;
        }

        /// <summary>
        /// Kontrola zda je hodnota mezi min a max (včetně)
        /// </summary>
        public static bool IsWithin(this int pValue, int pMinimum, int pMaximum) {
            // Both ends are inclusive: 5.IsWithin(1, 5) is true. When pMinimum is above pMaximum,
            // no value passes.
            return pValue >= pMinimum && !(pValue > pMaximum);
        }

    }
}
