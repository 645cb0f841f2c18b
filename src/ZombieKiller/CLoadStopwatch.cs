using System.Diagnostics;

namespace ZombieKiller
{
	/// <summary>
	/// Measures how long a load takes, for the timing hits of the analytics.
	/// </summary>
	public class CLoadStopwatch
	{
		#region Private members

		private readonly Stopwatch stopwatch = Stopwatch.StartNew();

		#endregion

		#region Public methods

		/// <summary>
		/// Starts the measure again from zero.
		/// </summary>
		public void Restart()
		{
			this.stopwatch.Restart();
		}

		/// <summary>
		/// Milliseconds since the last Restart (or since the stopwatch was created).
		/// </summary>
		public long GetTime()
		{
			return this.stopwatch.ElapsedMilliseconds;
		}

		#endregion
	}
}
