using System;

namespace ZombieKiller
{
	/// <summary>
	/// Thrown from the start-up of the game when the Photon controller can't be initialised.
	/// </summary>
	public class CExceptionPhoton : Exception
	{
		public CExceptionPhoton(string pMessage, Exception pInnerException) : base(pMessage, pInnerException)
		{
		}
	}
}
