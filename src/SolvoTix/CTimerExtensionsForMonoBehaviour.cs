/*
 * Runs a callback after a delay, optionally repeated, as a coroutine on any MonoBehaviour. Each
 * Timer overload builds an Invoker enumerator and starts it. It returns that enumerator so that
 * StopTimer can stop the same instance on the same MonoBehaviour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SolvoTix {

    /// <summary>
    /// Pokud se na mono objekt nechce vešat CTimer compoennta
    /// </summary>
    public static class CTimerExtensionsForMonoBehaviour {

        private static IEnumerator Invoker(System.Action pAction, float pDelay, int pCount, float pPause, bool pUseTimeScale, bool pInfinite) {
            float currentTimer = 0.0f;

            // With pDelay 0 this loop is skipped, and the action runs inside the StartCoroutine
            // call itself.
            while (currentTimer < pDelay) { //pockáme zpoždění
                currentTimer += GetDeltaTime(pUseTimeScale);
                yield return null;
            }

            //provedem akci
            pAction();
            pCount--;
            currentTimer = 0.0f;

            // The infinite overload passes pCount 0, which is negative after the first call, so
            // only pInfinite keeps it looping. A count of 3 gives one call after the delay and two
            // after pauses. A count of 0 still gives one call.
            while (pCount > 0 || pInfinite) {
                // The action fires on the frame after the pause has built up. With pPause 0, it
                // fires every frame.
                if (currentTimer < pPause) {
                    currentTimer += GetDeltaTime(pUseTimeScale);
                }
                else {
                    pCount--;
                    currentTimer = 0.0f;
                    pAction();
                }
                yield return null;
            }
        }

        private static float GetDeltaTime(bool pUseTimeScale) {
            return pUseTimeScale ? Time.deltaTime : Time.unscaledDeltaTime;
        }

        public static IEnumerator Timer(this MonoBehaviour pMono, System.Action pDelegate, float pDelay, bool pUseTimeScale = true) {
            IEnumerator timer = Invoker(pDelegate, pDelay, 1, 0.0f, pUseTimeScale, false);
            pMono.StartCoroutine(timer);
            return timer;
        }

        public static IEnumerator Timer(this MonoBehaviour pMono, System.Action pDelegate, float pDelay, int pCount, float pPause, bool pUseTimeScale = true) {
            IEnumerator timer = Invoker(pDelegate, pDelay, pCount, pPause, pUseTimeScale, false);
            pMono.StartCoroutine(timer);
            return timer;
        }

        public static IEnumerator Timer(this MonoBehaviour pMono, System.Action pDelegate, float pDelay, float pPause, bool pUseTimeScale = true) {
            IEnumerator timer = Invoker(pDelegate, pDelay, 0, pPause, pUseTimeScale, true);
            pMono.StartCoroutine(timer);
            return timer;
        }

        public static void StopTimer(this MonoBehaviour pMono, IEnumerator pDelegate) {
            pMono.StopCoroutine(pDelegate);
        }
    }
}
