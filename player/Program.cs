using System;

namespace ZombieKiller.Player
{
	/// <summary>The host's part of the start (see README).</summary>
	public static class Program
	{
		public static int Main(string[] pArgs)
		{
			return 0;
		}
	}
}
