/*
 * What the main-thread queue (CMainThread) and the worker thread (CAsyncThread) have in common.
 */
namespace SolvoTix
{
	public interface IThread
	{
		/// <summary>Raised when a queued task throws.</summary>
		System.IO.ErrorEventHandler ErrorEvent { get; set; }

		/// <summary>True while the thread takes tasks.</summary>
		bool IsRunning { get; }

		/// <summary>Number of tasks waiting.</summary>
		int QueueSize { get; }
	}
}
