using System;

namespace ZombieKiller
{
	/// <summary>
	/// Thrown from the start-up of the game when the local notifications can't be initialised.
	/// </summary>
	public class CExceptionNotification : Exception
	{
		public CExceptionNotification(string pMessage, Exception pInnerException) : base(pMessage, pInnerException)
		{
		}
	}
}
