using System;

namespace ZombieKiller
{
	/// <summary>
	/// Thrown from the start-up of the game when the Firebase messaging is missing.
	/// </summary>
	public class CExceptionFirebaseMessaging : Exception
	{
		public CExceptionFirebaseMessaging(string pMessage, Exception pInnerException) : base(pMessage, pInnerException)
		{
		}
	}
}
