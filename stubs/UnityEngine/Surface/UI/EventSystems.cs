// Stand-in for UnityEngine.EventSystems: UIBehaviour, the event system, pointer event data, the handler interfaces and EventTrigger.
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

	/// <summary>Base of the UI components.</summary>
	public abstract class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake() { }
		protected virtual void OnEnable() { }
		protected virtual void Start() { }
		protected virtual void OnDisable() { }
		protected virtual void OnDestroy() { }

		public virtual bool IsActive() { return this.isActiveAndEnabled; }
	}

	#region Event data
	public class BaseEventData
	{
		/// <summary>
		/// The event system argument is ignored in this stub, whereas Unity's BaseEventData keeps
		/// it for its currentInputModule and selectedObject members.
		/// </summary>
		public BaseEventData(EventSystem pEventSystem) { }
	}

	/// <summary>A pointer (mouse or finger) event.</summary>
	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1, Middle = 2 }

		public PointerEventData(EventSystem pEventSystem) : base(pEventSystem) { }

		public Vector2 delta { get; set; }
		public InputButton button { get; set; }
	}
	#endregion

	#region Handler interfaces
	/// <summary>
	/// These interfaces declare no methods in this stub, whereas Unity's declare the matching
	/// handler: OnPointerDown, OnBeginDrag, OnDrag and OnEndDrag.
	/// </summary>
	public interface IPointerDownHandler { }
	public interface IBeginDragHandler { }
	public interface IDragHandler { }
	public interface IEndDragHandler { }
	#endregion

	/// <summary>The scene's UI event hub.</summary>
	public class EventSystem : UIBehaviour { }

	/// <summary>Forwards pointer-down and click events to the callbacks registered for their type.</summary>
	public class EventTrigger : MonoBehaviour, IPointerDownHandler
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

		public virtual void OnPointerDown(PointerEventData eventData) { this.Execute(EventTriggerType.PointerDown, eventData); }
		public virtual void OnPointerClick(PointerEventData eventData) { this.Execute(EventTriggerType.PointerClick, eventData); }
	}
}
