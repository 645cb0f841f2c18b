using System;

namespace ZombieKiller
{
	/// <summary>
	/// Thrown from the start-up of the game when the initial check of the assigned components fails.
	/// </summary>
	public class CExceptionInitialAssert : Exception
	{
		public CExceptionInitialAssert(string pMessage, Exception pInnerException) : base(pMessage, pInnerException)
		{
		}
	}
}
