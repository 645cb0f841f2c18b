using System;

namespace ZombieKiller
{
	/// <summary>
	/// Thrown from the start-up of the game when the game settings can't be loaded.
	/// </summary>
	public class CExceptionGameSettings : Exception
	{
		public CExceptionGameSettings(string pMessage, Exception pInnerException) : base(pMessage, pInnerException)
		{
		}
	}
}
