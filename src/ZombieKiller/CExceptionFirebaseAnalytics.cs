using System;

namespace ZombieKiller
{
	/// <summary>
	/// Thrown from the start-up of the game when the Firebase analytics is missing.
	/// </summary>
	public class CExceptionFirebaseAnalytics : Exception
	{
		public CExceptionFirebaseAnalytics(string pMessage, Exception pInnerException) : base(pMessage, pInnerException)
		{
		}
	}
}
