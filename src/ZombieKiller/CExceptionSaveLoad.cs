using System;

namespace ZombieKiller
{
	/// <summary>
	/// Thrown when the player's saved game can't be read, converted or written.
	/// </summary>
	public class CExceptionSaveLoad : Exception
	{
		public CExceptionSaveLoad(string pMessage) : base(pMessage)
		{
		}

		public CExceptionSaveLoad(string pMessage, Exception pInnerException) : base(pMessage, pInnerException)
		{
		}
	}
}
