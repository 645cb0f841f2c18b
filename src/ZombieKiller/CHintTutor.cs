/*
 * Slides a tutor element horizontally from tutorStart's x to tutorEnd's x, keeping its own y, and
 * then grows a speech bubble from zero to full scale.
 */
using UnityEngine;

namespace ZombieKiller
{
    [RequireComponent(typeof(RectTransform))]
    public class CHintTutor : MonoBehaviour
    {
        [SerializeField] [Tooltip("Odkaď tutor přijede.")]
        private RectTransform tutorStart;

        [SerializeField] [Tooltip("Kam tutor dojede.")]
        private RectTransform tutorEnd;

        [SerializeField] private RectTransform bubble;

        private RectTransform tutor;

        private void Awake()
        {
            tutor = GetComponent<RectTransform>();
        }

        public void ShowTutor()
        {
            // The bubble starts invisible and grows only after the slide completes.
            bubble.localScale = Vector3.zero;

            gameObject.SetActive(true);

            float start = tutorStart.anchoredPosition.x;
            float posY = tutor.anchoredPosition.y;

            float end = tutorEnd.anchoredPosition.x;

            // The duration is a hundredth of the distance in seconds, capped at 0.5: a distance of
            // 30 takes 0.3 s and a distance of 300 takes 0.5 s.
            float distance = Mathf.Abs(end - start) / 100f;
            distance = Mathf.Clamp(distance, 0f, .5f);

            LeanTween.value(gameObject, start, end, distance).setOnUpdate(val =>
            {
                tutor.anchoredPosition = new Vector2(val, posY);
            }).setOnComplete(ShowBubble);
        }

        private void ShowBubble()
        {
            float bubbleScaleDistance = .5f;
            
            LeanTween.value(gameObject, 0f, 1f, bubbleScaleDistance).setOnUpdate(val =>
            {
                bubble.localScale = new Vector3(val, val, val);
            });
        }
    }
}
