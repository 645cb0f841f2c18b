using System;

namespace ZombieKiller
{
	/// <summary>
	/// Thrown from the start-up of the game when the ad controller is missing.
	/// </summary>
	public class CExceptionAdController : Exception
	{
		public CExceptionAdController(string pMessage, Exception pInnerException) : base(pMessage, pInnerException)
		{
		}
	}
}
