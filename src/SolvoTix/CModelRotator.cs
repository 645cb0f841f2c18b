/*
 * Rotates a model transform around configured axes, driven by pointer drags through the Event
 * System and by an automatic spin between drags. Each controlledAxes entry maps a component of the
 * screen drag to an object axis and has its own auto speed, clamp and sensitivity. OnDrag rotates
 * the model directly from the pointer delta. OnEndDrag keeps the last delta in deltaDragVector and
 * turns each auto speed to the drag direction. FixedUpdate then spins from that stored delta,
 * easing it down when enableSmoothMove is set, and hands over to the auto speed once the delta no
 * longer exceeds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SolvoTix
{
    
    public class CModelRotator : CExtendedMonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        #region Enums

        /// <summary>
        /// Object axis an entry rotates around; None leaves that entry's rotation at zero.
        /// </summary>
        protected enum EAxis      
        {
            None = 0,
            X = 1,
            Y = 2,
            Z = 3
        }
        
        /// <summary>
        /// Pointer delta component that drives an entry; None reads as 0, and SetImpuls and Reset
        /// treat None as every entry.
        /// </summary>
        public enum EControlAxis
        {
            None = 0,
            X, 
            Y
        }

        #endregion

        #region Structs

        /// <summary>
        /// AutoRotationSpeed seeds axisAutoSpeed, whose sign is replaced by the drag direction
        /// after each drag. MaxRotationSpeed clamps both drag and spin per step and sets impulse
        /// strength. SensitivityMultiplier scales only manual dragging.
        /// </summary>
        [Serializable]
        protected struct SAxisRotationInfo
        {
            public EAxis MovingAxis;
            public EControlAxis DetectionAxis;

            public bool EnableAutorotation;
            /// <summary>
            /// When set, every enable gives this axis a MaxRotationSpeed spin in the last drag
            /// direction.
            /// </summary>
            public bool OnEnableMaxImpulse;

            public float AutoRotationSpeed;
            public float MaxRotationSpeed;
            public float SensitivityMultiplier;
        }

        #endregion

        #region Editor

        [Header("Settings")]
        
        [SerializeField]
        [Tooltip("Objekt modelu, ktery bude rotovan")]
        protected Transform objectToRotate;
        
        [SerializeField]
        [Tooltip("Multiplikator rychlosti automaticke rotace")]
        protected float autoRotationSpeed = 1f;
        
        [SerializeField]
        [Tooltip("Senzitivita pohybu objektu pomoci mysi")]
        protected float mouseSensitivity = 1f;
        
        [SerializeField]
        [Tooltip("Senzitivita pohybu objektu pomoci dotyku")]
        protected float touchSensitivity = 1f;

        [SerializeField]
        [Tooltip("Bude rotace aplikovat dojezd")]
        protected bool enableSmoothMove;
        
        /// <summary>
        /// Subtracted from each delta component every physics step; e.g. a delta of 5 at 0.1 fades
        /// out in 50 steps.
        /// </summary>
        [SerializeField]
        [Tooltip("Jak rychle se bude snizovat rychlost dojezdu rotace. Vyssi hodnota = rychleji.")]
        protected float smoothSloweringSpeed = 0.1f;
        
        /// <summary>
        /// When false, drags are ignored and FixedUpdate never pauses for them.
        /// </summary>
        [SerializeField]
        [Tooltip("Hrac muze rotovat model mysi/prstem")]
        protected bool enableManualRotation = true;
        
        [Header("Axis")]
        
        [SerializeField]
        protected SAxisRotationInfo[] controlledAxes;

        #endregion

        #region Public properties

        /// <summary>
        /// Assigning null is ignored and keeps the previous target.
        /// </summary>
        public Transform ObjectToRotate
        {
            set
            {
                if(value != null)
                {
                    objectToRotate = value;
                }
            }

            get { return objectToRotate; }
        }

        #endregion

        #region Private properties

        /// <summary>
        /// Current auto speed per entry, matched to controlledAxes by index.
        /// </summary>
        private List<float> axisAutoSpeed;

        #region Dragovani

        /// <summary>
        /// Last drag delta of length at least 0.01; only the signs of its components are used, to
        /// aim impulses and auto spin.
        /// </summary>
        private Vector2 lastNotNullDeltaDragVector;
        /// <summary>
        /// Per-step rotation input: the pointer delta during a drag, then the release spin that
        /// FixedUpdate eases down.
        /// </summary>
        private Vector2 deltaDragVector;
        /// <summary>
        /// True during a drag when manual rotation is on; FixedUpdate skips all rotation meanwhile,
        /// so only the drag moves the model.
        /// </summary>
        private bool dragTriggered;

        #endregion

        #endregion
        
        #region Unity events

        protected void Awake()
        {
            // Init also runs lazily from OnEnable and Reset, and isInited makes it run once, so
            // call order does not matter.
            Init();
        }

        protected void OnEnable()
        {
            TrySetStartingImpulse();
        }

        protected void FixedUpdate()
        {
            if (enableManualRotation && dragTriggered) return;

            int count = controlledAxes.Length;
            bool detected;
            Vector3 rotateVector;
            float currentSpeed;
            for (int i = 0; i < count; i++)
            {
                SAxisRotationInfo info = controlledAxes[i];
                currentSpeed = axisAutoSpeed[i];
                // For a positive auto speed, the auto speed takes over once the stored delta is at
                // or below it; for a negative one, once the delta is at or above it. Example: auto
                // 1, delta 4: the clamped delta drives until easing brings it to 1.
                detected = currentSpeed >= 0 ? currentSpeed >= GetAxisValueDelta(info.DetectionAxis) : currentSpeed <= GetAxisValueDelta(info.DetectionAxis);

                // Without easing, an autorotating entry always spins at its auto speed; with
                // easing, the delta keeps control until it decays.
                bool needToAutorotation = (!enableSmoothMove || detected) && info.EnableAutorotation;
                rotateVector = GetRotationVector(info, currentSpeed, needToAutorotation) * autoRotationSpeed;
                objectToRotate.Rotate(rotateVector);
            }

            if (enableSmoothMove)
            {
                // Residues under 0.01 snap to zero so they do not keep nudging the model.
                if (deltaDragVector.magnitude > 0.01f)
                {
                    deltaDragVector.x = LowerValueBySmooth(deltaDragVector.x);
                    deltaDragVector.y = LowerValueBySmooth(deltaDragVector.y);
                }
                else
                    deltaDragVector = Vector2.zero;
            }
        }

        #endregion

        #region Public methods

        public void SetImpuls(EControlAxis pAxis = EControlAxis.None)
        {
            int count = controlledAxes.Length;
            for (int i = 0; i < count; i++)
            {
                SAxisRotationInfo info = controlledAxes[i];
                if (pAxis == EControlAxis.None || pAxis == info.DetectionAxis)
                {
                    SetImpuls(info.DetectionAxis, info.MaxRotationSpeed);
                }
            }
        }

        public void SetImpuls(EControlAxis pAxis, float pSpeed)
        {
            // Uses the larger size of pSpeed and the current delta of that axis, keeping the sign
            // of pSpeed, then takes the sign from the last drag. Example: pSpeed 3, delta 5
            // and a leftward last drag give -5.
            float currentSize = Mathf.Abs(GetAxisValueDelta(pAxis));
            float speed = pSpeed >= 0 ? Mathf.Max(currentSize, pSpeed) : Mathf.Min(-currentSize, pSpeed);
            switch (pAxis)
            {
                case EControlAxis.X:
                    deltaDragVector.x = speed * (lastNotNullDeltaDragVector.x >= 0 ? 1 : -1);
                    break;
                case EControlAxis.Y:
                    deltaDragVector.y = speed * (lastNotNullDeltaDragVector.y >= 0 ? 1 : -1);
                    break;
            }
        }

        /// <summary>
        /// Rewrites matching auto speeds from configuration. It sets the stored delta to the auto
        /// speed, or to 0 without autorotation, and seeds the last-drag sign from the auto speed so
        /// later impulses go the configured way.
        /// </summary>
        public void Reset(EControlAxis pAxis = EControlAxis.None)
        {
            Init();
            bool all = pAxis == EControlAxis.None;
            int count = controlledAxes.Length;
            for (int i = 0; i < count; i++)
            {
                SAxisRotationInfo info = controlledAxes[i];
                if (all || info.DetectionAxis == pAxis)
                {
                    axisAutoSpeed[i] = info.AutoRotationSpeed;
                    switch (info.DetectionAxis)
                    {
                        case EControlAxis.X:
                            deltaDragVector.x = info.EnableAutorotation ? info.AutoRotationSpeed : 0;
                            lastNotNullDeltaDragVector.x = info.AutoRotationSpeed >= 0 ? 0.01f : -0.01f;
                            break;
                        case EControlAxis.Y:
                            deltaDragVector.y = info.EnableAutorotation ? info.AutoRotationSpeed : 0;
                            lastNotNullDeltaDragVector.y = info.AutoRotationSpeed >= 0 ? 0.01f : -0.01f;
                            break;
                    }
                }
            }
        }

        #endregion

        #region Private methods

        private bool isInited;
        private void Init()
        {
            // Runs once, so sign changes made by drags persist until Reset rewrites them.
            if (isInited) return;
            isInited = true;
            axisAutoSpeed = new List<float>();
            int count = controlledAxes.Length;
            for (int i = 0; i < count; i++)
            {
                SAxisRotationInfo info = controlledAxes[i];
                axisAutoSpeed.Add(info.AutoRotationSpeed);
            }
        }

        private void TrySetStartingImpulse()
        {
            // Runs on every enable, so re-enabling gives flagged axes a fresh impulse.
            Init();
            int count = controlledAxes.Length;
            for (int i = 0; i < count; i++)
            {
                SAxisRotationInfo info = controlledAxes[i];
                if(!info.OnEnableMaxImpulse) continue;
                SetImpuls(info.DetectionAxis, info.MaxRotationSpeed);
            } 
        }

        private Vector3 GetRotationVector(SAxisRotationInfo pInfo, float pAutorotationspeed, bool pUseAutorotationValue)
        {
            Vector3 rotateVector = Vector3.zero;
            // Chooses the auto speed or the stored delta, clamps its size to MaxRotationSpeed
            // while keeping the sign, then negates it. Example: delta 12, max 10 gives -10 on the
            // moving axis.
            float speed = pUseAutorotationValue ? pAutorotationspeed : GetAxisValueDelta(pInfo.DetectionAxis);
            speed = speed >= 0 ? Mathf.Min(speed, pInfo.MaxRotationSpeed) : Mathf.Max(speed, pInfo.MaxRotationSpeed * -1);
            speed *= -1;
            switch (pInfo.MovingAxis)
            {
                case EAxis.X:
                    rotateVector.x = speed;
                    break;
                case EAxis.Y:
                    rotateVector.y = speed;
                    break;
                case EAxis.Z:
                    rotateVector.z = speed;
                    break;
            }
            return rotateVector;
        }
        
        #region Dragovani
        
    
        private float GetAxisValueDelta(EControlAxis pAxis)
        {
            switch (pAxis)
            {
                case EControlAxis.X:
                    return deltaDragVector.x;
                case EControlAxis.Y:
                    return deltaDragVector.y;
                default:
                    return 0f;
            }
        }

        private float LowerValueBySmooth(float pVal)
        {
            if (Mathf.Abs(pVal) > 0)
            {
                // Steps toward zero without crossing it; with a speed of 0.1, 0.05 becomes 0 and
                // -0.3 becomes -0.2.
                return pVal >= 0 ? Mathf.Max(0, pVal - smoothSloweringSpeed) : Mathf.Min(0, pVal + smoothSloweringSpeed);
            }
            return 0;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            // Set only when manual rotation is allowed, which pauses FixedUpdate rotation until
            // OnEndDrag.
            dragTriggered = enableManualRotation;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!enableManualRotation) return;
            // Pointer delta since the previous event, used directly as degrees before sensitivity
            // scaling.
            deltaDragVector = eventData.delta;
            if (deltaDragVector.magnitude >= 0.01f)
            {
                lastNotNullDeltaDragVector = deltaDragVector;
            }

            int count = controlledAxes.Length;
            for (int i = 0; i < count; i++)
            {
                SAxisRotationInfo info = controlledAxes[i];

                // Requests the drag delta, so the auto speed argument has no effect; entry
                // sensitivity and the touch or mouse sensitivity scale the clamped result.
                Vector3 rotateVector = GetRotationVector(info, axisAutoSpeed[i], false) * info.SensitivityMultiplier;
                rotateVector *= CSolvoTix.Platform.IsMobile() ? touchSensitivity : mouseSensitivity;
                objectToRotate.Rotate(rotateVector);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (!enableManualRotation) return;
            // The final event's delta becomes the release spin, clamped per axis, and each auto
            // speed takes the sign of the last meaningful drag so the idle spin continues that
            // way.
            deltaDragVector = eventData.delta;
            bool positiveX = lastNotNullDeltaDragVector.x >= 0;
            bool positiveY = lastNotNullDeltaDragVector.y >= 0;

            int count = controlledAxes.Length;
            for (int i = 0; i < count; i++)
            {
                SAxisRotationInfo info = controlledAxes[i];
                // Entries with near-zero sensitivity keep their auto speed sign after a drag.
                if(info.SensitivityMultiplier <= 0.0001f) continue;
                float speed = Mathf.Abs(axisAutoSpeed[i]);
                switch (info.DetectionAxis)
                {
                    case EControlAxis.X:
                        axisAutoSpeed[i] = speed * (positiveX ? 1 : -1);
                        deltaDragVector.x = deltaDragVector.x >= 0 ? Mathf.Min(deltaDragVector.x, info.MaxRotationSpeed) : Mathf.Max(deltaDragVector.x, info.MaxRotationSpeed * -1);
                        break;
                    case EControlAxis.Y:
                        axisAutoSpeed[i] = speed * (positiveY ? 1 : -1);
                        deltaDragVector.y = deltaDragVector.y >= 0 ? Mathf.Min(deltaDragVector.y, info.MaxRotationSpeed) : Mathf.Max(deltaDragVector.y, info.MaxRotationSpeed * -1);
                        break;
                }
            }
            // Cleared last, so the next FixedUpdate resumes with the values prepared above.
            dragTriggered = false;
        }
        
        #endregion

        #endregion
    }
}
