/*
 * Inspector note shown above a field (editor decoration only).
 */
using UnityEngine;

namespace SolvoTix
{
	/// <summary>
	/// Holds the note and its kind in readonly fields, which the constructor sets once.
	/// </summary>
	public class HelpBoxAttribute : PropertyAttribute
	{
		#region Enums
		public enum EMessageType
		{
			None,
			Info,
			Warning,
			Error
		}
		#endregion

		#region Fields
		public readonly string text;
		public readonly EMessageType messageType;
		#endregion

		#region Constructors
		/// <summary>
		/// Without a second argument the note's kind is Info, not None.
		/// </summary>
		public HelpBoxAttribute(string pText, EMessageType pMessageType = EMessageType.Info)
		{
			this.text = pText;
			this.messageType = pMessageType;
		}
		#endregion
	}
}
