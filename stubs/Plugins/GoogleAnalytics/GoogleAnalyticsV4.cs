// Stand-in for the Google Analytics v4 Unity plug-in: the tracker component; it keeps the hits it is given and sends none.
using System.Collections.Generic;

/// <summary>
/// The analytics tracker. Each hit is recorded in <see cref="Hits"/> (oldest first); nothing
/// leaves this machine.
/// </summary>
public class GoogleAnalyticsV4 : UnityEngine.MonoBehaviour
{
	private readonly object sync = new object();
	private readonly List<object> hits = new List<object>();

	#region Recorded hits

	/// <summary>
	/// The hits sent so far: the builders as they were handed over (a copy of the list).
	/// </summary>
	public IList<object> Hits
	{
		get
		{
			lock (this.sync)
			{
				return this.hits.ToArray();
			}
		}
	}

	private void Record(object pHit)
	{
		if (pHit == null)
		{
			return;
		}
		lock (this.sync)
		{
			this.hits.Add(pHit);
		}
	}

	#endregion

	#region Logging

	public void LogScreen(string pTitle)
	{
		this.LogScreen(new AppViewHitBuilder().SetScreenName(pTitle));
	}

	public void LogScreen(AppViewHitBuilder pBuilder)
	{
		this.Record(pBuilder);
	}

	public void LogEvent(EventHitBuilder pBuilder)
	{
		this.Record(pBuilder);
	}

	public void LogTransaction(TransactionHitBuilder pBuilder)
	{
		this.Record(pBuilder);
	}

	public void LogItem(ItemHitBuilder pBuilder)
	{
		this.Record(pBuilder);
	}

	public void LogTiming(TimingHitBuilder pBuilder)
	{
		this.Record(pBuilder);
	}

	public void LogException(string pExceptionDescription, bool pIsFatal)
	{
		this.LogException(new ExceptionHitBuilder().SetExceptionDescription(pExceptionDescription).SetFatal(pIsFatal));
	}

	public void LogException(ExceptionHitBuilder pBuilder)
	{
		this.Record(pBuilder);
	}

	#endregion
}
