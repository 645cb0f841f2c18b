// Stand-in for UnityEngine.EventSystems: UIBehaviour, the event system, event data, the handler interfaces, ExecuteEvents and EventTrigger.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType
	{
		PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4, Drag = 5, Drop = 6, Scroll = 7,
		UpdateSelected = 8, Select = 9, Deselect = 10, Move = 11, InitializePotentialDrag = 12, BeginDrag = 13, EndDrag = 14, Submit = 15, Cancel = 16
	}

	public enum MoveDirection { Left = 0, Up = 1, Right = 2, Down = 3, None = 4 }

	/// <summary>Base of the UI components.</summary>
	public abstract class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake() { }
		protected virtual void OnEnable() { }
		protected virtual void Start() { }
		protected virtual void OnDisable() { }
		protected virtual void OnDestroy() { }
		protected virtual void OnRectTransformDimensionsChange() { }
		protected virtual void OnBeforeTransformParentChanged() { }
		protected virtual void OnTransformParentChanged() { }
		protected virtual void OnDidApplyAnimationProperties() { }
		protected virtual void OnCanvasGroupChanged() { }
		protected virtual void OnCanvasHierarchyChanged() { }

		public virtual bool IsActive() { return this.isActiveAndEnabled; }
		public bool IsDestroyed() { return this == null; }
	}

	#region Event data
	public abstract class AbstractEventData
	{
		protected bool m_Used;
		public virtual bool used { get { return this.m_Used; } }
		public virtual void Reset() { this.m_Used = false; }
		public virtual void Use() { this.m_Used = true; }
	}

	public class BaseEventData : AbstractEventData
	{
		private readonly EventSystem m_EventSystem;

		public BaseEventData(EventSystem pEventSystem) { this.m_EventSystem = pEventSystem; }

		public BaseInputModule currentInputModule { get { return this.m_EventSystem != null ? this.m_EventSystem.currentInputModule : null; } }

		public GameObject selectedObject
		{
			get { return this.m_EventSystem != null ? this.m_EventSystem.currentSelectedGameObject : null; }
			set { if (this.m_EventSystem != null) this.m_EventSystem.SetSelectedGameObject(value, this); }
		}
	}

	public class AxisEventData : BaseEventData
	{
		public AxisEventData(EventSystem pEventSystem) : base(pEventSystem) { }
		public Vector2 moveVector { get; set; }
		public MoveDirection moveDir { get; set; }
	}

	/// <summary>What a raycast of the UI found under the pointer.</summary>
	public struct RaycastResult
	{
		public GameObject gameObject { get; set; }
		public BaseRaycaster module;
		public float distance;
		public float index;
		public int depth;
		public int sortingLayer;
		public int sortingOrder;
		public Vector3 worldPosition;
		public Vector3 worldNormal;
		public Vector2 screenPosition;
		public bool isValid { get { return this.module != null && this.gameObject != null; } }
		public void Clear() { this = new RaycastResult(); }
	}

	/// <summary>A pointer (mouse or finger) event.</summary>
	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1, Middle = 2 }

		public enum FramePressState { Pressed = 0, Released = 1, PressedAndReleased = 2, NotChanged = 3 }

		public PointerEventData(EventSystem pEventSystem) : base(pEventSystem)
		{
			this.eligibleForClick = false;
			this.pointerId = -1;
			this.clickCount = 0;
			this.useDragThreshold = true;
		}

		public GameObject pointerEnter { get; set; }
		public GameObject lastPress { get; private set; }
		public GameObject rawPointerPress { get; set; }
		public GameObject pointerDrag { get; set; }
		public RaycastResult pointerCurrentRaycast { get; set; }
		public RaycastResult pointerPressRaycast { get; set; }
		public List<GameObject> hovered = new List<GameObject>();
		public bool eligibleForClick { get; set; }
		public int pointerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		public float clickTime { get; set; }
		public int clickCount { get; set; }
		public Vector2 scrollDelta { get; set; }
		public bool useDragThreshold { get; set; }
		public bool dragging { get; set; }
		public InputButton button { get; set; }
		public Camera enterEventCamera { get { return null; } }
		public Camera pressEventCamera { get { return null; } }

		private GameObject m_PointerPress;
		public GameObject pointerPress
		{
			get { return this.m_PointerPress; }
			set { if (this.m_PointerPress != value) { this.lastPress = this.m_PointerPress; this.m_PointerPress = value; } }
		}

		public bool IsPointerMoving() { return this.delta.sqrMagnitude > 0f; }
		public bool IsScrolling() { return this.scrollDelta.sqrMagnitude > 0f; }
	}
	#endregion

	#region Handler interfaces
	public interface IEventSystemHandler { }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
	public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
	public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }
	public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
	public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
	public interface IMoveHandler : IEventSystemHandler { void OnMove(AxisEventData eventData); }
	public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
	public interface ICancelHandler : IEventSystemHandler { void OnCancel(BaseEventData eventData); }
	#endregion

	/// <summary>Sends an event to the handlers on a GameObject, as the event system does.</summary>
	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get { return (pHandler, pData) => pHandler.OnPointerEnter((PointerEventData)pData); } }
		public static EventFunction<IPointerExitHandler> pointerExitHandler { get { return (pHandler, pData) => pHandler.OnPointerExit((PointerEventData)pData); } }
		public static EventFunction<IPointerDownHandler> pointerDownHandler { get { return (pHandler, pData) => pHandler.OnPointerDown((PointerEventData)pData); } }
		public static EventFunction<IPointerUpHandler> pointerUpHandler { get { return (pHandler, pData) => pHandler.OnPointerUp((PointerEventData)pData); } }
		public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return (pHandler, pData) => pHandler.OnPointerClick((PointerEventData)pData); } }
		public static EventFunction<IBeginDragHandler> beginDragHandler { get { return (pHandler, pData) => pHandler.OnBeginDrag((PointerEventData)pData); } }
		public static EventFunction<IDragHandler> dragHandler { get { return (pHandler, pData) => pHandler.OnDrag((PointerEventData)pData); } }
		public static EventFunction<IEndDragHandler> endDragHandler { get { return (pHandler, pData) => pHandler.OnEndDrag((PointerEventData)pData); } }
		public static EventFunction<IDropHandler> dropHandler { get { return (pHandler, pData) => pHandler.OnDrop((PointerEventData)pData); } }
		public static EventFunction<IScrollHandler> scrollHandler { get { return (pHandler, pData) => pHandler.OnScroll((PointerEventData)pData); } }
		public static EventFunction<ISelectHandler> selectHandler { get { return (pHandler, pData) => pHandler.OnSelect(pData); } }
		public static EventFunction<IDeselectHandler> deselectHandler { get { return (pHandler, pData) => pHandler.OnDeselect(pData); } }
		public static EventFunction<ISubmitHandler> submitHandler { get { return (pHandler, pData) => pHandler.OnSubmit(pData); } }
		public static EventFunction<ICancelHandler> cancelHandler { get { return (pHandler, pData) => pHandler.OnCancel(pData); } }

		/// <summary>Calls pFunctor on every enabled handler of type T on pTarget; true when there was one.</summary>
		public static bool Execute<T>(GameObject pTarget, BaseEventData pEventData, EventFunction<T> pFunctor) where T : IEventSystemHandler
		{
			if (pTarget == null || !pTarget.activeInHierarchy)
				return false;
			bool tmpHandled = false;
			foreach (Component tmpComponent in pTarget.GetComponents<Component>())
			{
				Behaviour tmpBehaviour = tmpComponent as Behaviour;
				if (tmpComponent is T && (tmpBehaviour == null || tmpBehaviour.isActiveAndEnabled))
				{
					pFunctor((T)(object)tmpComponent, pEventData);
					tmpHandled = true;
				}
			}
			return tmpHandled;
		}

		public static bool CanHandleEvent<T>(GameObject pTarget) where T : IEventSystemHandler
		{
			return pTarget != null && pTarget.GetComponent<T>() != null;
		}

		/// <summary>The object itself or the nearest parent that handles T.</summary>
		public static GameObject GetEventHandler<T>(GameObject pRoot) where T : IEventSystemHandler
		{
			Transform tmpCurrent = pRoot != null ? pRoot.transform : null;
			while (tmpCurrent != null)
			{
				if (CanHandleEvent<T>(tmpCurrent.gameObject))
					return tmpCurrent.gameObject;
				tmpCurrent = tmpCurrent.parent;
			}
			return null;
		}

		public static GameObject ExecuteHierarchy<T>(GameObject pRoot, BaseEventData pEventData, EventFunction<T> pCallbackFunction) where T : IEventSystemHandler
		{
			Transform tmpCurrent = pRoot != null ? pRoot.transform : null;
			while (tmpCurrent != null)
			{
				if (Execute(tmpCurrent.gameObject, pEventData, pCallbackFunction))
					return tmpCurrent.gameObject;
				tmpCurrent = tmpCurrent.parent;
			}
			return null;
		}
	}

	/// <summary>Base of the input modules.</summary>
	public abstract class BaseInputModule : UIBehaviour
	{
		public virtual void Process() { }
		public virtual bool IsPointerOverGameObject(int pPointerId) { return false; }
	}

	public class StandaloneInputModule : BaseInputModule
	{
		public string horizontalAxis { get; set; } = "Horizontal";
		public string verticalAxis { get; set; } = "Vertical";
		public string submitButton { get; set; } = "Submit";
		public string cancelButton { get; set; } = "Cancel";
		public bool forceModuleActive { get; set; }
	}

	/// <summary>Base of the UI raycasters.</summary>
	public abstract class BaseRaycaster : UIBehaviour
	{
		public virtual Camera eventCamera { get { return null; } }
		public virtual void Raycast(PointerEventData pEventData, List<RaycastResult> pResultAppendList) { }
	}

	/// <summary>The scene's UI event hub: the selected object and the current system.</summary>
	public class EventSystem : UIBehaviour
	{
		private static readonly List<EventSystem> s_Systems = new List<EventSystem>();
		private GameObject m_Selected;
		private EventSystem m_SetAsCurrent;

		public static EventSystem current
		{
			get
			{
				s_Systems.RemoveAll(pSystem => pSystem == null);
				foreach (EventSystem tmpSystem in s_Systems)
					if (tmpSystem.isActiveAndEnabled)
						return tmpSystem;
				return null;
			}
			set
			{
				if (value == null)
					return;
				s_Systems.Remove(value);
				s_Systems.Insert(0, value);
			}
		}

		public EventSystem() { s_Systems.Add(this); }

		public bool sendNavigationEvents { get; set; } = true;
		public int pixelDragThreshold { get; set; } = 10;
		public GameObject firstSelectedGameObject { get; set; }
		public GameObject currentSelectedGameObject { get { return this.m_Selected; } }
		public BaseInputModule currentInputModule { get { return this.GetComponent<BaseInputModule>(); } }
		public bool alreadySelecting { get; private set; }
		public bool isFocused { get { return true; } }

		public void SetSelectedGameObject(GameObject pSelected) { this.SetSelectedGameObject(pSelected, new BaseEventData(this)); }

		public void SetSelectedGameObject(GameObject pSelected, BaseEventData pPointer)
		{
			if (this.alreadySelecting || pSelected == this.m_Selected)
				return;
			this.alreadySelecting = true;
			ExecuteEvents.Execute(this.m_Selected, pPointer, ExecuteEvents.deselectHandler);
			this.m_Selected = pSelected;
			ExecuteEvents.Execute(this.m_Selected, pPointer, ExecuteEvents.selectHandler);
			this.alreadySelecting = false;
		}

		public bool IsPointerOverGameObject() { return false; }
		public bool IsPointerOverGameObject(int pPointerId) { return false; }
		public void RaycastAll(PointerEventData pEventData, List<RaycastResult> pRaycastResults) { pRaycastResults.Clear(); }
		public void UpdateModules() { }
	}

	/// <summary>Forwards each pointer or selection event to the callbacks registered for its type.</summary>
	public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IDragHandler, IDropHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler,
		ISelectHandler, IDeselectHandler, IScrollHandler, IMoveHandler, IUpdateSelectedHandler, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, ISubmitHandler, ICancelHandler
	{
		[Serializable]
		public class TriggerEvent : UnityEvent<BaseEventData> { }

		[Serializable]
		public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerClick;
			public TriggerEvent callback = new TriggerEvent();
		}

		[SerializeField] private List<Entry> m_Delegates;

		protected EventTrigger() { }

		public List<Entry> triggers
		{
			get { return this.m_Delegates ?? (this.m_Delegates = new List<Entry>()); }
			set { this.m_Delegates = value; }
		}

		private void Execute(EventTriggerType pId, BaseEventData pEventData)
		{
			foreach (Entry tmpEntry in this.triggers.ToArray())
				if (tmpEntry.eventID == pId && tmpEntry.callback != null)
					tmpEntry.callback.Invoke(pEventData);
		}

		public virtual void OnPointerEnter(PointerEventData eventData) { this.Execute(EventTriggerType.PointerEnter, eventData); }
		public virtual void OnPointerExit(PointerEventData eventData) { this.Execute(EventTriggerType.PointerExit, eventData); }
		public virtual void OnDrag(PointerEventData eventData) { this.Execute(EventTriggerType.Drag, eventData); }
		public virtual void OnDrop(PointerEventData eventData) { this.Execute(EventTriggerType.Drop, eventData); }
		public virtual void OnPointerDown(PointerEventData eventData) { this.Execute(EventTriggerType.PointerDown, eventData); }
		public virtual void OnPointerUp(PointerEventData eventData) { this.Execute(EventTriggerType.PointerUp, eventData); }
		public virtual void OnPointerClick(PointerEventData eventData) { this.Execute(EventTriggerType.PointerClick, eventData); }
		public virtual void OnSelect(BaseEventData eventData) { this.Execute(EventTriggerType.Select, eventData); }
		public virtual void OnDeselect(BaseEventData eventData) { this.Execute(EventTriggerType.Deselect, eventData); }
		public virtual void OnScroll(PointerEventData eventData) { this.Execute(EventTriggerType.Scroll, eventData); }
		public virtual void OnMove(AxisEventData eventData) { this.Execute(EventTriggerType.Move, eventData); }
		public virtual void OnUpdateSelected(BaseEventData eventData) { this.Execute(EventTriggerType.UpdateSelected, eventData); }
		public virtual void OnInitializePotentialDrag(PointerEventData eventData) { this.Execute(EventTriggerType.InitializePotentialDrag, eventData); }
		public virtual void OnBeginDrag(PointerEventData eventData) { this.Execute(EventTriggerType.BeginDrag, eventData); }
		public virtual void OnEndDrag(PointerEventData eventData) { this.Execute(EventTriggerType.EndDrag, eventData); }
		public virtual void OnSubmit(BaseEventData eventData) { this.Execute(EventTriggerType.Submit, eventData); }
		public virtual void OnCancel(BaseEventData eventData) { this.Execute(EventTriggerType.Cancel, eventData); }
	}
}
