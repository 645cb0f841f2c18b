using System;

namespace ZombieKiller
{
	/// <summary>
	/// Thrown from the start-up of the game when the online settings can't be refreshed.
	/// </summary>
	public class CExceptionOnlineSettings : Exception
	{
		public CExceptionOnlineSettings(string pMessage, Exception pInnerException) : base(pMessage, pInnerException)
		{
		}
	}
}
