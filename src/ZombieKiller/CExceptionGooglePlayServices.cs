using System;

namespace ZombieKiller
{
	/// <summary>
	/// Thrown from the start-up of the game when the Google Play services can't be initialised.
	/// </summary>
	public class CExceptionGooglePlayServices : Exception
	{
		public CExceptionGooglePlayServices(string pMessage, Exception pInnerException) : base(pMessage, pInnerException)
		{
		}
	}
}
