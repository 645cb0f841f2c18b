/*
 * Static helpers for UI tweens and number text. Each tween is a LeanTween value tween on the
 * target's GameObject with easeInOutQuad, and it returns the LTDescr so callers can chain more
 * settings or cancel it. Number tweens run a float and cast each frame's value to int before
 * formatting it through GetNumber.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//********************************************************************************
//                                <CMenuEffect>
//********************************************************************************

namespace SolvoTix {
    // Custom animations
    public static class CMenuEffect {
        #region AnimateSizeDelta
        public static LTDescr AnimateSizeDelta(RectTransform pTrans, Vector2 pFrom, Vector2 pTo, float pTime) {
            return LeanTween.value(pTrans.gameObject, (f) => { pTrans.sizeDelta = f; }, pFrom, pTo, pTime).setEase(LeanTweenType.easeInOutQuad);
        }

        public static LTDescr AnimateSizeDelta(RectTransform pTrans, Vector2 pFrom, Vector2 pTo, float pTime, System.Action pOnComplete) {
            return LeanTween.value(pTrans.gameObject, (f) => { pTrans.sizeDelta = f; }, pFrom, pTo, pTime).setEase(LeanTweenType.easeInOutQuad).setOnComplete(pOnComplete);
        }
        #endregion

        #region AnimateText

        /// <summary>
        /// The cast truncates toward zero, so counting from 0 to 100 shows 99 for any value from 99
        /// up to just below 100.
        /// </summary>
        public static LTDescr AnimateNumber(Text pText, int pFrom, int pTo, float pTime) {
            return LeanTween.value(pText.gameObject, (float f) => { pText.text = GetNumber((int)f); }, pFrom, pTo, pTime).setEase(LeanTweenType.easeInOutQuad);
        }

        public static LTDescr AnimateNumber(Text pText, int pFrom, int pTo, float pTime, System.Action pOnComplete) {
            return LeanTween.value(pText.gameObject, (float f) => { pText.text = GetNumber((int)f); }, pFrom, pTo, pTime).setEase(LeanTweenType.easeInOutQuad).setOnComplete(pOnComplete);
        }

        public static LTDescr AnimateNumberInText(Text pText, string pLeftPart, string pRightPart, int pFrom, int pTo, float pTime) {
            return LeanTween.value(pText.gameObject, (float f) => { pText.text = pLeftPart + GetNumber((int)f) + pRightPart; }, pFrom, pTo, pTime).setEase(LeanTweenType.easeInOutQuad);
        }

        public static LTDescr AnimateNumberInText(Text pText, string pLeftPart, string pRightPart, int pFrom, int pTo, float pTime, string pFormat) {
            LTDescr result = LeanTween.value(pText.gameObject, (float f) => { pText.text = pLeftPart + GetNumber((int)f, pFormat) + pRightPart; }, pFrom, pTo, pTime).setEase(LeanTweenType.easeInOutQuad);
            // This is appended to the completion delegate so that a format which renders zero as
            // empty, such as {0:#}, still ends on a visible 0. The default format already prints
            // 0.
            result.onComplete += () => { if (pTo == 0) pText.text = pLeftPart + "0" + pRightPart; };
            return result;
        }

        public static LTDescr AnimateNumberInText(Text pText, string pLeftPart, string pRightPart, int pFrom, int pTo, float pTime, Action pOnComplete) {
            return LeanTween.value(pText.gameObject, (float f) => { pText.text = pLeftPart + GetNumber((int)f) + pRightPart; }, pFrom, pTo, pTime).setEase(LeanTweenType.easeInOutQuad).setOnComplete(pOnComplete); ;
        }
        #endregion

        /// <summary>
        /// Appends to the text already present, one character every pTime / length seconds; for
        /// example, "abc" over 0.3 s adds a character every 0.1 s. It must run under
        /// StartCoroutine, and an empty string finishes at once.
        /// </summary>
        public static IEnumerator AnimateText(Text pText, string strComplete, float pTime) {
            int i = 0;
            while (i < strComplete.Length) {
                pText.text += strComplete[i++];
                yield return new WaitForSeconds(pTime / strComplete.Length);
            }
        }

        /// <summary>
        /// The default format groups thousands by the current culture; for example, 1234567 becomes
        /// "1,234,567" under en-US.
        /// </summary>
        public static string GetNumber(int pNumber, string pFormat = "{0:#,0}") {
            return String.Format(pFormat, pNumber);
        }

        /// <summary>
        /// Only positive values get a sign added: 3 gives "+3", while 0 and -3 print as "0" and
        /// "-3".
        /// </summary>
        public static string GetPlusMinusNumberF(float pNumber) {
            return pNumber > 0 ? "+" + pNumber.ToString() : pNumber.ToString();
        }

        public static string GetPlusMinusNumberI(int pNumber) {
            return pNumber > 0 ? "+" + pNumber.ToString() : pNumber.ToString();
        }
    }
}
