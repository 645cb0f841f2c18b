// Stand-in for UnityEngine.UI controls (Selectable, Button, Toggle, ToggleGroup, Slider, Scrollbar, ScrollRect, InputField, Dropdown): values are kept and events are raised when a host drives them.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	#region Shared settings
	[Serializable]
	public struct ColorBlock
	{
		public Color normalColor;
		public Color highlightedColor;
		public Color pressedColor;
		public Color disabledColor;
		public float colorMultiplier;
		public float fadeDuration;

		public static ColorBlock defaultColorBlock
		{
			get
			{
				ColorBlock tmpBlock;
				tmpBlock.normalColor = new Color32(255, 255, 255, 255);
				tmpBlock.highlightedColor = new Color32(245, 245, 245, 255);
				tmpBlock.pressedColor = new Color32(200, 200, 200, 255);
				tmpBlock.disabledColor = new Color32(200, 200, 200, 128);
				tmpBlock.colorMultiplier = 1f;
				tmpBlock.fadeDuration = 0.1f;
				return tmpBlock;
			}
		}
	}

	[Serializable]
	public struct SpriteState
	{
		public Sprite highlightedSprite;
		public Sprite pressedSprite;
		public Sprite disabledSprite;
	}

	[Serializable]
	public class AnimationTriggers
	{
		public string normalTrigger = "Normal";
		public string highlightedTrigger = "Highlighted";
		public string pressedTrigger = "Pressed";
		public string disabledTrigger = "Disabled";
	}

	[Serializable]
	public struct Navigation
	{
		[Flags]
		public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }

		public Mode mode;
		public Selectable selectOnUp;
		public Selectable selectOnDown;
		public Selectable selectOnLeft;
		public Selectable selectOnRight;

		public static Navigation defaultNavigation { get { Navigation tmpNavigation = new Navigation(); tmpNavigation.mode = Mode.Automatic; return tmpNavigation; } }
	}
	#endregion

	/// <summary>Base of the interactive controls.</summary>
	public class Selectable : UIBehaviour, IMoveHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
	{
		public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }

		private static readonly List<Selectable> s_List = new List<Selectable>();

		[SerializeField] private bool m_Interactable = true;

		protected Selectable() { s_List.Add(this); }

		#region Properties
		public static List<Selectable> allSelectables { get { s_List.RemoveAll(pSelectable => pSelectable == null || !pSelectable.isActiveAndEnabled); return s_List; } }

		public bool interactable { get { return this.m_Interactable; } set { this.m_Interactable = value; } }
		public Transition transition { get; set; } = Transition.ColorTint;
		public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;
		public SpriteState spriteState { get; set; }
		public AnimationTriggers animationTriggers { get; set; } = new AnimationTriggers();
		public Navigation navigation { get; set; } = Navigation.defaultNavigation;
		public Graphic targetGraphic { get; set; }
		public Image image { get { return this.targetGraphic as Image; } set { this.targetGraphic = value; } }
		public Animator animator { get { return this.GetComponent<Animator>(); } }
		protected bool isPointerInside { get; private set; }
		protected bool isPointerDown { get; private set; }
		protected bool hasSelection { get; private set; }
		#endregion

		#region Interaction
		/// <summary>Interactable, and not switched off by a CanvasGroup above it.</summary>
		public virtual bool IsInteractable()
		{
			if (!this.m_Interactable)
				return false;
			Transform tmpCurrent = this.transform;
			while (tmpCurrent != null)
			{
				foreach (CanvasGroup tmpGroup in tmpCurrent.GetComponents<CanvasGroup>())
				{
					if (!tmpGroup.enabled)
						continue;
					if (!tmpGroup.interactable)
						return false;
					if (tmpGroup.ignoreParentGroups)
						return true;
				}
				tmpCurrent = tmpCurrent.parent;
			}
			return true;
		}

		public override bool IsActive() { return base.IsActive(); }

		public virtual void Select()
		{
			EventSystem tmpSystem = EventSystem.current;
			if (tmpSystem != null && !tmpSystem.alreadySelecting)
				tmpSystem.SetSelectedGameObject(this.gameObject);
		}

		public virtual void OnMove(AxisEventData eventData) { }
		public virtual void OnPointerDown(PointerEventData eventData) { if (this.IsInteractable()) this.Select(); this.isPointerDown = true; }
		public virtual void OnPointerUp(PointerEventData eventData) { this.isPointerDown = false; }
		public virtual void OnPointerEnter(PointerEventData eventData) { this.isPointerInside = true; }
		public virtual void OnPointerExit(PointerEventData eventData) { this.isPointerInside = false; }
		public virtual void OnSelect(BaseEventData eventData) { this.hasSelection = true; }
		public virtual void OnDeselect(BaseEventData eventData) { this.hasSelection = false; }

		public Selectable FindSelectableOnLeft() { return this.navigation.selectOnLeft; }
		public Selectable FindSelectableOnRight() { return this.navigation.selectOnRight; }
		public Selectable FindSelectableOnUp() { return this.navigation.selectOnUp; }
		public Selectable FindSelectableOnDown() { return this.navigation.selectOnDown; }
		#endregion
	}

	/// <summary>A button: a click (OnPointerClick or OnSubmit) raises onClick when it is active and interactable.</summary>
	public class Button : Selectable, IPointerClickHandler, ISubmitHandler
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		protected Button() { }

		public ButtonClickedEvent onClick { get { return this.m_OnClick; } set { this.m_OnClick = value; } }

		private void Press()
		{
			if (!this.IsActive() || !this.IsInteractable())
				return;
			this.m_OnClick.Invoke();
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData != null && eventData.button != PointerEventData.InputButton.Left)
				return;
			this.Press();
		}

		public virtual void OnSubmit(BaseEventData eventData) { this.Press(); }
	}

	/// <summary>An on/off switch; changing isOn raises onValueChanged and informs its group.</summary>
	public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
	{
		public enum ToggleTransition { None = 0, Fade = 1 }

		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		[SerializeField] private bool m_IsOn;
		[SerializeField] private ToggleGroup m_Group;

		public ToggleTransition toggleTransition = ToggleTransition.Fade;
		public Graphic graphic;
		public ToggleEvent onValueChanged = new ToggleEvent();

		protected Toggle() { }

		public ToggleGroup group
		{
			get { return this.m_Group; }
			set
			{
				if (this.m_Group != null)
					this.m_Group.UnregisterToggle(this);
				this.m_Group = value;
				if (value != null)
				{
					value.RegisterToggle(this);
					if (this.m_IsOn)
						value.NotifyToggleOn(this);
				}
			}
		}

		public bool isOn { get { return this.m_IsOn; } set { this.Set(value, true); } }

		public void SetIsOnWithoutNotify(bool pValue) { this.Set(pValue, false); }

		private void Set(bool pValue, bool pSendCallback)
		{
			if (this.m_IsOn == pValue)
				return;
			this.m_IsOn = pValue;
			if (this.m_Group != null && this.IsActive())
			{
				if (this.m_IsOn || (!this.m_Group.AnyTogglesOn() && !this.m_Group.allowSwitchOff))
				{
					this.m_IsOn = true;
					this.m_Group.NotifyToggleOn(this, pSendCallback);
				}
			}
			if (this.graphic != null)
				this.graphic.canvasRenderer.SetAlpha(this.m_IsOn ? 1f : 0f);
			if (pSendCallback)
				this.onValueChanged.Invoke(this.m_IsOn);
		}

		private void InternalToggle()
		{
			if (!this.IsActive() || !this.IsInteractable())
				return;
			this.isOn = !this.isOn;
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData != null && eventData.button != PointerEventData.InputButton.Left)
				return;
			this.InternalToggle();
		}

		public virtual void OnSubmit(BaseEventData eventData) { this.InternalToggle(); }
	}

	/// <summary>Keeps at most one of its toggles on.</summary>
	public class ToggleGroup : UIBehaviour
	{
		private readonly List<Toggle> m_Toggles = new List<Toggle>();

		protected ToggleGroup() { }

		public bool allowSwitchOff { get; set; }

		public void RegisterToggle(Toggle pToggle) { if (!this.m_Toggles.Contains(pToggle)) this.m_Toggles.Add(pToggle); }
		public void UnregisterToggle(Toggle pToggle) { this.m_Toggles.Remove(pToggle); }

		public void NotifyToggleOn(Toggle pToggle) { this.NotifyToggleOn(pToggle, true); }

		public void NotifyToggleOn(Toggle pToggle, bool pSendCallback)
		{
			foreach (Toggle tmpToggle in this.m_Toggles.ToArray())
			{
				if (tmpToggle == pToggle)
					continue;
				if (pSendCallback)
					tmpToggle.isOn = false;
				else
					tmpToggle.SetIsOnWithoutNotify(false);
			}
		}

		public bool AnyTogglesOn() { return this.m_Toggles.Exists(pToggle => pToggle != null && pToggle.isOn); }
		public IEnumerable<Toggle> ActiveToggles() { return this.m_Toggles.FindAll(pToggle => pToggle != null && pToggle.isOn); }

		public void SetAllTogglesOff() { this.SetAllTogglesOff(true); }

		public void SetAllTogglesOff(bool pSendCallback)
		{
			bool tmpOldAllow = this.allowSwitchOff;
			this.allowSwitchOff = true;
			foreach (Toggle tmpToggle in this.m_Toggles.ToArray())
			{
				if (pSendCallback)
					tmpToggle.isOn = false;
				else
					tmpToggle.SetIsOnWithoutNotify(false);
			}
			this.allowSwitchOff = tmpOldAllow;
		}
	}

	/// <summary>A value between minValue and maxValue; a change raises onValueChanged.</summary>
	public class Slider : Selectable, IDragHandler, IInitializePotentialDragHandler
	{
		public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }

		[Serializable]
		public class SliderEvent : UnityEvent<float> { }

		[SerializeField] private float m_MinValue;
		[SerializeField] private float m_MaxValue = 1f;
		[SerializeField] private bool m_WholeNumbers;
		[SerializeField] protected float m_Value;
		[SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

		protected Slider() { }

		public RectTransform fillRect { get; set; }
		public RectTransform handleRect { get; set; }
		public Direction direction { get; set; }
		public float minValue { get { return this.m_MinValue; } set { this.m_MinValue = value; this.Set(this.m_Value, true); } }
		public float maxValue { get { return this.m_MaxValue; } set { this.m_MaxValue = value; this.Set(this.m_Value, true); } }
		public bool wholeNumbers { get { return this.m_WholeNumbers; } set { this.m_WholeNumbers = value; this.Set(this.m_Value, true); } }
		public SliderEvent onValueChanged { get { return this.m_OnValueChanged; } set { this.m_OnValueChanged = value; } }

		public virtual float value
		{
			get { return this.m_WholeNumbers ? Mathf.Round(this.m_Value) : this.m_Value; }
			set { this.Set(value, true); }
		}

		public float normalizedValue
		{
			get { return Mathf.Approximately(this.minValue, this.maxValue) ? 0f : Mathf.InverseLerp(this.minValue, this.maxValue, this.value); }
			set { this.value = Mathf.Lerp(this.minValue, this.maxValue, value); }
		}

		public virtual void SetValueWithoutNotify(float pInput) { this.Set(pInput, false); }

		protected virtual void Set(float pInput, bool pSendCallback)
		{
			float tmpNew = Mathf.Clamp(pInput, this.m_MinValue, this.m_MaxValue);
			if (this.m_WholeNumbers)
				tmpNew = Mathf.Round(tmpNew);
			if (this.m_Value == tmpNew)
				return;
			this.m_Value = tmpNew;
			if (pSendCallback)
				this.m_OnValueChanged.Invoke(tmpNew);
		}

		public virtual void OnDrag(PointerEventData eventData) { }
		public virtual void OnInitializePotentialDrag(PointerEventData eventData) { }
		public void SetDirection(Direction pDirection, bool pIncludeRectLayouts) { this.direction = pDirection; }
	}

	/// <summary>A scroll bar: value 0..1 (stepped when numberOfSteps > 1); a change raises onValueChanged.</summary>
	public class Scrollbar : Selectable, IBeginDragHandler, IDragHandler, IInitializePotentialDragHandler
	{
		public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }

		[Serializable]
		public class ScrollEvent : UnityEvent<float> { }

		[SerializeField] private float m_Value;
		[SerializeField] private float m_Size = 0.2f;
		[SerializeField] private ScrollEvent m_OnValueChanged = new ScrollEvent();

		protected Scrollbar() { }

		public RectTransform handleRect { get; set; }
		public Direction direction { get; set; }
		public int numberOfSteps { get; set; }
		public float size { get { return this.m_Size; } set { this.m_Size = Mathf.Clamp01(value); } }
		public ScrollEvent onValueChanged { get { return this.m_OnValueChanged; } set { this.m_OnValueChanged = value; } }

		public float value
		{
			get
			{
				if (this.numberOfSteps > 1)
					return Mathf.Round(this.m_Value * (this.numberOfSteps - 1)) / (this.numberOfSteps - 1);
				return this.m_Value;
			}
			set { this.Set(value, true); }
		}

		public virtual void SetValueWithoutNotify(float pInput) { this.Set(pInput, false); }

		private void Set(float pInput, bool pSendCallback)
		{
			float tmpCurrent = this.value;
			this.m_Value = Mathf.Clamp01(pInput);
			if (tmpCurrent == this.value)
				return;
			if (pSendCallback)
				this.m_OnValueChanged.Invoke(this.value);
		}

		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnDrag(PointerEventData eventData) { }
		public virtual void OnInitializePotentialDrag(PointerEventData eventData) { }
	}

	/// <summary>A scroll view. The normalised position is kept (no content is moved) and a change raises onValueChanged.</summary>
	public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
	{
		public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }

		public enum ScrollbarVisibility { Permanent = 0, AutoHide = 1, AutoHideAndExpandViewport = 2 }

		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		[SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
		private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);

		protected ScrollRect() { }

		public RectTransform content { get; set; }
		public RectTransform viewport { get; set; }
		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		public MovementType movementType { get; set; } = MovementType.Elastic;
		public float elasticity { get; set; } = 0.1f;
		public bool inertia { get; set; } = true;
		public float decelerationRate { get; set; } = 0.135f;
		public float scrollSensitivity { get; set; } = 1f;
		public Scrollbar horizontalScrollbar { get; set; }
		public Scrollbar verticalScrollbar { get; set; }
		public ScrollbarVisibility horizontalScrollbarVisibility { get; set; }
		public ScrollbarVisibility verticalScrollbarVisibility { get; set; }
		public float horizontalScrollbarSpacing { get; set; }
		public float verticalScrollbarSpacing { get; set; }
		public Vector2 velocity { get; set; }
		public ScrollRectEvent onValueChanged { get { return this.m_OnValueChanged; } set { this.m_OnValueChanged = value; } }

		public Vector2 normalizedPosition
		{
			get { return this.m_NormalizedPosition; }
			set
			{
				if (this.m_NormalizedPosition == value)
					return;
				this.m_NormalizedPosition = value;
				if (this.horizontalScrollbar != null)
					this.horizontalScrollbar.SetValueWithoutNotify(value.x);
				if (this.verticalScrollbar != null)
					this.verticalScrollbar.SetValueWithoutNotify(value.y);
				this.m_OnValueChanged.Invoke(value);
			}
		}

		public float horizontalNormalizedPosition { get { return this.m_NormalizedPosition.x; } set { this.normalizedPosition = new Vector2(value, this.m_NormalizedPosition.y); } }
		public float verticalNormalizedPosition { get { return this.m_NormalizedPosition.y; } set { this.normalizedPosition = new Vector2(this.m_NormalizedPosition.x, value); } }

		public virtual void StopMovement() { this.velocity = Vector2.zero; }
		public virtual void OnInitializePotentialDrag(PointerEventData eventData) { this.velocity = Vector2.zero; }
		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnEndDrag(PointerEventData eventData) { }
		public virtual void OnDrag(PointerEventData eventData) { }
		public virtual void OnScroll(PointerEventData data) { }
		public virtual void Rebuild(CanvasUpdate pExecuting) { }
	}

	/// <summary>A text entry field: setting text raises onValueChanged; ending the edit raises onEndEdit.</summary>
	public class InputField : Selectable, IPointerClickHandler, ISubmitHandler, IUpdateSelectedHandler
	{
		public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }

		public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }

		public enum CharacterValidation { None = 0, Integer = 1, Decimal = 2, Alphanumeric = 3, Name = 4, EmailAddress = 5 }

		public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }

		public delegate char OnValidateInput(string text, int charIndex, char addedChar);

		[Serializable]
		public class SubmitEvent : UnityEvent<string> { }

		[Serializable]
		public class OnChangeEvent : UnityEvent<string> { }

		[SerializeField] protected string m_Text = string.Empty;
		[SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();
		[SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
		private bool m_Focused;

		protected InputField() { }

		#region Properties
		public Text textComponent { get; set; }
		public Graphic placeholder { get; set; }
		public int characterLimit { get; set; }
		public ContentType contentType { get; set; }
		public InputType inputType { get; set; }
		public CharacterValidation characterValidation { get; set; }
		public LineType lineType { get; set; }
		public TouchScreenKeyboardType keyboardType { get; set; }
		public bool readOnly { get; set; }
		public bool shouldHideMobileInput { get; set; }
		public char asteriskChar { get; set; } = '*';
		public bool multiLine { get { return this.lineType != LineType.SingleLine; } }
		public bool isFocused { get { return this.m_Focused; } }
		public bool wasCanceled { get; private set; }
		public int caretPosition { get; set; }
		public int selectionAnchorPosition { get; set; }
		public int selectionFocusPosition { get; set; }
		public float caretBlinkRate { get; set; } = 0.85f;
		public int caretWidth { get; set; } = 1;
		public Color selectionColor { get; set; } = new Color(0.66f, 0.8f, 1f, 0.75f);
		public OnValidateInput onValidateInput { get; set; }
		public SubmitEvent onEndEdit { get { return this.m_OnEndEdit; } set { this.m_OnEndEdit = value; } }
		public OnChangeEvent onValueChanged { get { return this.m_OnValueChanged; } set { this.m_OnValueChanged = value; } }
		[Obsolete("onValueChange has been renamed to onValueChanged")]
		public OnChangeEvent onValueChange { get { return this.onValueChanged; } set { this.onValueChanged = value; } }

		public string text
		{
			get { return this.m_Text; }
			set { this.SetText(value, true); }
		}
		#endregion

		#region Editing
		public void SetTextWithoutNotify(string pInput) { this.SetText(pInput, false); }

		private void SetText(string pValue, bool pSendCallback)
		{
			string tmpValue = pValue ?? string.Empty;
			if (this.characterLimit > 0 && tmpValue.Length > this.characterLimit)
				tmpValue = tmpValue.Substring(0, this.characterLimit);
			if (this.m_Text == tmpValue)
				return;
			this.m_Text = tmpValue;
			this.caretPosition = Math.Min(this.caretPosition, tmpValue.Length);
			if (this.textComponent != null)
				this.textComponent.text = this.contentType == ContentType.Password ? new string(this.asteriskChar, tmpValue.Length) : tmpValue;
			if (pSendCallback)
				this.m_OnValueChanged.Invoke(tmpValue);
		}

		public void ActivateInputField() { this.m_Focused = true; this.wasCanceled = false; }

		public void DeactivateInputField()
		{
			if (!this.m_Focused)
				return;
			this.m_Focused = false;
			this.m_OnEndEdit.Invoke(this.m_Text);
		}

		public void ForceLabelUpdate() { if (this.textComponent != null) this.textComponent.text = this.m_Text; }
		public void MoveTextEnd(bool pShift) { this.caretPosition = this.m_Text.Length; }
		public void MoveTextStart(bool pShift) { this.caretPosition = 0; }

		public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); this.ActivateInputField(); }
		public override void OnDeselect(BaseEventData eventData) { this.DeactivateInputField(); base.OnDeselect(eventData); }
		public virtual void OnPointerClick(PointerEventData eventData) { this.ActivateInputField(); }
		public virtual void OnSubmit(BaseEventData eventData) { if (this.IsActive() && this.IsInteractable() && !this.isFocused) this.ActivateInputField(); }
		public virtual void OnUpdateSelected(BaseEventData eventData) { }
		#endregion
	}

	/// <summary>A drop-down list: value indexes options; a change raises onValueChanged.</summary>
	public class Dropdown : Selectable, IPointerClickHandler, ISubmitHandler, ICancelHandler
	{
		[Serializable]
		public class OptionData
		{
			public string text { get; set; }
			public Sprite image { get; set; }
			public OptionData() { }
			public OptionData(string pText) { this.text = pText; }
			public OptionData(Sprite pImage) { this.image = pImage; }
			public OptionData(string pText, Sprite pImage) { this.text = pText; this.image = pImage; }
		}

		[Serializable]
		public class DropdownEvent : UnityEvent<int> { }

		private List<OptionData> m_Options = new List<OptionData>();
		[SerializeField] private int m_Value;
		[SerializeField] private DropdownEvent m_OnValueChanged = new DropdownEvent();

		protected Dropdown() { }

		public RectTransform template { get; set; }
		public Text captionText { get; set; }
		public Image captionImage { get; set; }
		public Text itemText { get; set; }
		public Image itemImage { get; set; }
		public DropdownEvent onValueChanged { get { return this.m_OnValueChanged; } set { this.m_OnValueChanged = value; } }
		public List<OptionData> options { get { return this.m_Options; } set { this.m_Options = value ?? new List<OptionData>(); this.RefreshShownValue(); } }

		public int value
		{
			get { return this.m_Value; }
			set { this.Set(value, true); }
		}

		public void SetValueWithoutNotify(int pInput) { this.Set(pInput, false); }

		private void Set(int pValue, bool pSendCallback)
		{
			int tmpValue = Mathf.Clamp(pValue, 0, Math.Max(0, this.m_Options.Count - 1));
			if (this.m_Value == tmpValue)
				return;
			this.m_Value = tmpValue;
			this.RefreshShownValue();
			if (pSendCallback)
				this.m_OnValueChanged.Invoke(tmpValue);
		}

		public void RefreshShownValue()
		{
			OptionData tmpData = this.m_Value >= 0 && this.m_Value < this.m_Options.Count ? this.m_Options[this.m_Value] : null;
			if (this.captionText != null)
				this.captionText.text = tmpData != null && tmpData.text != null ? tmpData.text : string.Empty;
			if (this.captionImage != null)
				this.captionImage.sprite = tmpData != null ? tmpData.image : null;
		}

		public void AddOptions(List<OptionData> pOptions) { this.m_Options.AddRange(pOptions); this.RefreshShownValue(); }
		public void AddOptions(List<string> pOptions) { foreach (string tmpText in pOptions) this.m_Options.Add(new OptionData(tmpText)); this.RefreshShownValue(); }
		public void AddOptions(List<Sprite> pOptions) { foreach (Sprite tmpImage in pOptions) this.m_Options.Add(new OptionData(tmpImage)); this.RefreshShownValue(); }
		public void ClearOptions() { this.m_Options.Clear(); this.m_Value = 0; this.RefreshShownValue(); }

		public void Show() { }
		public void Hide() { }
		public virtual void OnPointerClick(PointerEventData eventData) { this.Show(); }
		public virtual void OnSubmit(BaseEventData eventData) { this.Show(); }
		public virtual void OnCancel(BaseEventData eventData) { this.Hide(); }
	}
}

namespace UnityEngine
{
	public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7, NintendoNetworkAccount = 8, Social = 9, Search = 10 }
}
