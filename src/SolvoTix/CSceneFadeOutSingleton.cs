/*
 * Covers the screen with a black texture, drawn each OnGUI, whose visibility follows alpha, and
 * animates alpha in the Loop coroutine according to fadeType. Each Start method picks a starting
 * alpha, sets the type, calls Prepare and starts Loop. When a fade reaches its end, Loop runs the
 * completion callback and loads any scene queued with LoadSceneInEnd. Loop keeps running only
 * while active is true, and only Reset or a direct write to that public field clears it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SolvoTix
{
    [CSingleton(true)]
    public class CSceneFadeOutSingleton : CSingleton<CSceneFadeOutSingleton>
    {
        public enum EFadeType
        {
            startScene,
            endScene,
            newChapter
        }

        public const float C_DEFAULT_FADE_SPEED = 0.4f;

        public EFadeType fadeType;
        public bool      active;
        public float     fadeSpeed = C_DEFAULT_FADE_SPEED;
        private float    alpha = 0.0f;

        private Texture2D fadeTexture;
        private bool      finalSceneCompleted;

        private string sceneName;
        private int    chapterProcess;

        private Coroutine loopCoroutine;

        private void OnGUI()
        {
            // At exactly 0 nothing is drawn. Otherwise GUI.color is lerped toward clear by
            // 1 - alpha, so 1 draws the texture in the full GUI.color and 0.75 draws it at three
            // quarters of that opacity.
            if (alpha == 0)
            {
                return;
            }
            // Set alpha;

            GUI.color = Color.Lerp(GUI.color, Color.clear, 1 - alpha);


            // Lower GUI.depth draws on top, placing the overlay above the OnGUI output of scripts
            // with a higher depth.
            GUI.depth = -100;

            if (fadeTexture == null)
            {
                CDebug.LogWarning("Not defined texture !! - nemuzeme pouzit fadeout/in");
            }
            else
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
            }
        }

        protected override void Init()
        {
            fadeTexture = CreateTexture2D();
        }


        private void FadeToClear(float pValue)
        {
            // Lowering alpha makes the overlay less visible; the clamp keeps alpha in 0..1.
            alpha -= pValue;
            alpha =  Mathf.Clamp01(alpha);
        }

        private void FadeToBlack(float pValue)
        {
            // Subtracting the negated step raises alpha, making the overlay more opaque, clamped
            // to 0..1.
            alpha -= -pValue;
            alpha =  Mathf.Clamp01(alpha);
        }

        private Texture2D CreateTexture2D()
        {
            // A single black pixel without mipmaps; DrawTexture stretches it over the whole
            // screen.
            var tex = new Texture2D(1, 1, TextureFormat.RGB24, false);

            tex.SetPixel(0, 0, Color.black);
            tex.Apply();

            return tex;
        }

        private IEnumerator Loop(float pFadeSpeed, System.Action pAction, System.Action pActionChapterOne = null,
                                 bool pUseTimesSale = false)
        {
            CTimer timer = null;
            if (!pUseTimesSale)
            {
                timer = CTimer.Instance;
            }

            while (active)
            {
                // Without pUseTimesSale the step is the CTimer delta divided by pFadeSpeed: a
                // delta of 0.02 at speed 0.4 moves alpha 0.05 per frame, so alpha goes from 1 to
                // 0.05 in about 19 frames. With pUseTimesSale the step is Time.deltaTime and
                // pFadeSpeed has no effect.
                var time = pUseTimesSale ? Time.deltaTime : timer.deltaTime / pFadeSpeed;
                switch (fadeType)
                {
                    case EFadeType.startScene:
                        FadeToClear(time);
                        // Within 0.05 of the end, alpha is snapped to the end value and the fade
                        // counts as finished.
                        if (alpha <= 0.05f)
                        {
                            alpha               = 0;
                            finalSceneCompleted = true;
                        }

                        break;

                    case EFadeType.endScene:
                        FadeToBlack(time);
                        if (alpha >= 0.95f)
                        {
                            alpha               = 1;
                            finalSceneCompleted = true;
                        }

                        break;

                    case EFadeType.newChapter:
                        // Two phases: first alpha falls to 0 and pActionChapterOne runs once, then
                        // alpha rises back to 1 and the whole fade completes, resetting the phase.
                        if (chapterProcess == 0)
                        {
                            FadeToClear(time);
                            if (alpha <= 0.05f)
                            {
                                alpha          = 0;
                                chapterProcess = 1;

                                if (pActionChapterOne != null)
                                {
                                    pActionChapterOne();
                                }
                            }
                        }
                        else if (chapterProcess == 1)
                        {
                            FadeToBlack(time);
                            if (alpha >= 0.95f)
                            {
                                alpha               = 1;
                                finalSceneCompleted = true;
                                chapterProcess      = 0;
                            }
                        }

                        break;
                }

                if (finalSceneCompleted)
                {
                    if (pAction != null)
                    {
                        pAction();
                    }

                    // Cleared after loading so a queued scene is loaded by one completed fade
                    // only; active stays true.
                    if (sceneName != null)
                    {
                        SceneManager.LoadScene(sceneName);
                        sceneName = null;
                    }

                    yield break;
                }

                yield return null;
            }
        }

        private void Prepare()
        {
            finalSceneCompleted = false;
            active              = true;
        }

        private void StartLoop(IEnumerator pLoop)
        {
            if (loopCoroutine != null)
            {
                StopCoroutine(loopCoroutine);
            }

            loopCoroutine = StartCoroutine(pLoop);
        }

        public void StartScenePlay(System.Action pFadeCompletedAction = null)
        {
            StartScenePlay(fadeSpeed, pFadeCompletedAction);
        }

        public void StartScenePlay(float pFadeSpeed, System.Action pFadeCompletedAction = null)
        {
            // A fade started while none is active begins at 1; otherwise it continues from the
            // current alpha.
            if (!active)
            {
                alpha = 1;
            }

            fadeType = EFadeType.startScene;
            Prepare();
            StartLoop(Loop(pFadeSpeed, pFadeCompletedAction));
        }

        public void StartScenePlay(float pFadeSpeed, bool pUseTimeScale, System.Action pFadeCompletedAction = null)
        {
            if (!active)
            {
                alpha = 1;
            }

            fadeType = EFadeType.startScene;
            Prepare();
            StartLoop(Loop(pFadeSpeed, pFadeCompletedAction, null, pUseTimeScale));
        }

        public void StartSceneEnd(System.Action pFadeCompletedAction = null)
        {
            StartSceneEnd(fadeSpeed, pFadeCompletedAction);
        }

        public void StartSceneEnd(float pFadeSpeed, System.Action pFadeCompletedAction = null)
        {
            // A fade started while none is active begins at 0; otherwise it continues from the
            // current alpha.
            if (!active)
            {
                alpha = 0;
            }

            fadeType = EFadeType.endScene;
            Prepare();
            StartLoop(Loop(pFadeSpeed, pFadeCompletedAction));
        }

        public void StartSceneNewChapter(System.Action pFadeCompletedAction = null,
                                         System.Action pActionChapterOne   = null)
        {
            StartSceneNewChapter(fadeSpeed, pFadeCompletedAction, pActionChapterOne);
        }

        public void StartSceneNewChapter(float pFadeSpeed, System.Action pFadeCompletedAction = null,
                                         System.Action pActionChapterOne = null)
        {
            if (!active)
            {
                alpha = 1;
            }

            fadeType       = EFadeType.newChapter;
            // Always starts at the first phase, even if an earlier chapter fade stopped halfway.
            chapterProcess = 0;
            Prepare();
            StartLoop(Loop(pFadeSpeed, pFadeCompletedAction, pActionChapterOne));
        }

        public bool IsCompleted()
        {
            // Stays true after a fade finishes until the next Prepare or Reset.
            return finalSceneCompleted;
        }

        public void LoadSceneInEnd(string pSceneName)
        {
            // Consumed by whichever fade completes next, so it may be set before or during that
            // fade.
            sceneName = pSceneName;
        }

        public void Reset()
        {
            // Clearing active makes a running Loop exit on its next frame without calling its
            // completion callback.
            active              = false;
            finalSceneCompleted = false;
            sceneName           = null;
            alpha               = 0;
            chapterProcess      = 0;
        }
    }
}
