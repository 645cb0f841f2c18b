using System;

namespace ZombieKiller
{
	/// <summary>
	/// Thrown from the start-up of the game when the in-app billing is missing.
	/// </summary>
	public class CExceptionInAppBilling : Exception
	{
		public CExceptionInAppBilling(string pMessage, Exception pInnerException) : base(pMessage, pInnerException)
		{
		}
	}
}
