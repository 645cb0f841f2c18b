// Stand-in for UnityEngine.UI controls (Selectable, Button, Slider, Scrollbar, ScrollRect, InputField): values are kept and events are raised when a host drives them.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>Base of the interactive controls.</summary>
	public class Selectable : UIBehaviour
	{
		[SerializeField] private bool m_Interactable = true;

		#region Properties
		public bool interactable { get { return this.m_Interactable; } set { this.m_Interactable = value; } }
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
		#endregion
	}

	/// <summary>A button: a click (OnPointerClick) raises onClick when it is active and interactable.</summary>
	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return this.m_OnClick; } set { this.m_OnClick = value; } }

		private void Press()
		{
			if (!this.IsActive() || !this.IsInteractable())
				return;
			this.m_OnClick.Invoke();
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			// A null eventData is treated here as a left click and still presses the button,
			// whereas Unity's Button reads eventData.button without a null check.
			if (eventData != null && eventData.button != PointerEventData.InputButton.Left)
				return;
			this.Press();
		}
	}

	/// <summary>A value between minValue and maxValue; a change raises onValueChanged.</summary>
	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }

		[SerializeField] private float m_MinValue;
		[SerializeField] private float m_MaxValue = 1f;
		[SerializeField] private bool m_WholeNumbers;
		[SerializeField] protected float m_Value;
		[SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

		public float minValue { get { return this.m_MinValue; } set { this.m_MinValue = value; this.Set(this.m_Value, true); } }
		public float maxValue { get { return this.m_MaxValue; } set { this.m_MaxValue = value; this.Set(this.m_Value, true); } }
		public SliderEvent onValueChanged { get { return this.m_OnValueChanged; } set { this.m_OnValueChanged = value; } }

		public virtual float value
		{
			get { return this.m_WholeNumbers ? Mathf.Round(this.m_Value) : this.m_Value; }
			set { this.Set(value, true); }
		}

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
	}

	/// <summary>A scroll bar: value 0..1 (stepped when numberOfSteps > 1); a change raises its serialized value-changed event.</summary>
	public class Scrollbar : Selectable
	{
		[Serializable]
		public class ScrollEvent : UnityEvent<float> { }

		[SerializeField] private float m_Value;
		[SerializeField] private ScrollEvent m_OnValueChanged = new ScrollEvent();

		public int numberOfSteps { get; set; }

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

		private void Set(float pInput, bool pSendCallback)
		{
			float tmpCurrent = this.value;
			this.m_Value = Mathf.Clamp01(pInput);
			if (tmpCurrent == this.value)
				return;
			if (pSendCallback)
				this.m_OnValueChanged.Invoke(this.value);
		}
	}

	/// <summary>A scroll view (nothing is scrolled).</summary>
	public class ScrollRect : UIBehaviour { }

	/// <summary>A text entry field: setting text raises its serialized value-changed event.</summary>
	public class InputField : Selectable
	{
		public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }

		[Serializable]
		public class OnChangeEvent : UnityEvent<string> { }

		[SerializeField] protected string m_Text = string.Empty;
		[SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();

		#region Properties
		public Text textComponent { get; set; }
		public int characterLimit { get; set; }
		public ContentType contentType { get; set; }
		public char asteriskChar { get; set; } = '*';
		public int caretPosition { get; set; }

		public string text
		{
			get { return this.m_Text; }
			set { this.SetText(value, true); }
		}
		#endregion

		#region Editing
		private void SetText(string pValue, bool pSendCallback)
		{
			// Characters are not checked against contentType in this stub, so a digits-only field
			// still stores letters, whereas Unity's InputField drops the characters its content
			// type does not allow when text is set; only the character limit and the password
			// masking are applied here.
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
		#endregion
	}
}
