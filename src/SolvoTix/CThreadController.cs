/*
 * Creates and owns one main-thread dispatcher component and one background worker, and routes
 * actions to them. The thread that runs the constructor is recorded as the main thread, so the
 * controller must be built on Unity's main thread for InMainThread to be right. Invoke methods run
 * inline when already on the target side and queue otherwise, while the AddTo methods always
 * queue.
 */
using System;
using System.IO;
using System.Threading;
using JetBrains.Annotations;
using UnityEngine;

namespace SolvoTix
{
  /// <summary>
  /// Slouží k rychlému vytvoření multithreadu a to vytvoření threadu jednoho klasického a druhého na principu update.
  /// </summary>
  public class CThreadController
  {
    public CMainThread MainThread { get { return mainThread; } }
    public CAsyncThread AsyncThread { get { return asyncThread; } }
    public bool InMainThread { get { return Thread.CurrentThread.ManagedThreadId == mainThreadId; } }
    
    private int mainThreadId;

    private CMainThread mainThread;
    private CAsyncThread asyncThread;

    public CThreadController([CanBeNull] GameObject pMainThreadParent, int pAsyncPriorityCount = 1)
    {
      mainThreadId = Thread.CurrentThread.ManagedThreadId;
      if (pMainThreadParent != null)
      {
        StartMainThread(pMainThreadParent);
      }
      // A priority count of zero or less skips the worker, leaving AsyncThread null.
      if (pAsyncPriorityCount > 0)
      {
        StartAsyncThread(pAsyncPriorityCount);
      }
    }

    private readonly ErrorEventHandler defaultErrorEventHandler = (sender, args) =>
    {
      var e = args.GetException();
      Debug.LogError(e.Message + "\n" + e.StackTrace);
    };

    public void StartMainThread(GameObject pParent)
    {
      if (mainThread != null)
      {
        Debug.LogError("Main thread is already running. Call StopMainThread() to stop the thread first.");
        return;
      }

      mainThread = pParent.AddComponent<CMainThread>();
      mainThread.ErrorEvent = defaultErrorEventHandler;
    }
    
    public void StartAsyncThread(int pPriorityCount = 1)
    {
      if (pPriorityCount < 1)
      {
        Debug.LogError("Invalid priority count: " + pPriorityCount);
        return;
      }

      if (asyncThread != null)
      {
        Debug.LogError("Async thread is already running. Call StopAsyncThread() to stop the thread first.");
        return;
      }

      asyncThread = new CAsyncThread(pPriorityCount);
      asyncThread.StartThread(null);
      asyncThread.ErrorEvent = defaultErrorEventHandler;
    }

    public void StopAsyncThread()
    {
      if (asyncThread != null)
      {
        asyncThread.StopThread();
        // StopThread only signals: the worker finishes its current task and exits. Clearing the
        // reference lets StartAsyncThread create a new worker.
        asyncThread = null;
      }
    }

    public void StopMainThread()
    {
      if (mainThread != null)
      {
        // Destroy takes effect at the end of the frame; actions still queued in the component are
        // not run afterwards.
        UnityEngine.Object.Destroy(mainThread);
        mainThread = null;
      }
    }

    public void InvokeMain(Action pAction)
    {
      if (InMainThread)
        pAction();
      else
        mainThread.Enqueue(pAction);
    }

    public void InvokeAsync(Action pAction, int pPriority = 0)
    {
      // Works the other way round from InvokeMain: a call from the main thread is queued to the
      // worker, and a call from any other thread, the worker included, runs inline on the caller.
      if (InMainThread)
        asyncThread.Enqueue(pAction, pPriority);
      else
        pAction();
    }
    
    public void InvokeAsync(WaitCallback pTask, object pArgs = null, int pPriority = 0)
    {
      if (InMainThread)
        asyncThread.Enqueue(pTask, pArgs, pPriority);
      else
        pTask(pArgs);
    }

    /// <summary>
    /// Queues even when called on the main thread, so the action waits for CMainThread's Update
    /// instead of running immediately.
    /// </summary>
    public void AddToMainThread(Action pAction)
    {
      mainThread.Enqueue(pAction);
    }
    
    public void AddToAsyncThread(Action pAction, int pPriority = 0)
    {
      asyncThread.Enqueue(pAction, pPriority);
    }
    
    public void AddToAsyncThread(WaitCallback pTask, object pArgs = null, int pPriority = 0)
    {
      asyncThread.Enqueue(pTask, pArgs, pPriority);
    }
  }
}
