/*
 * Runs queued callbacks on one background thread, scanning the priority queues from index 0 upward
 * so that on each pass a lower index always wins. Enqueue locks the chosen queue, adds a TaskInfo
 * and pulses m_sleepLock. The worker loop dequeues one task at a time, sends exceptions to
 * ErrorEvent and keeps going. When every queue is empty it fires and clears the one-shot empty
 * handlers, then waits on m_sleepLock until an Enqueue, a subscription change or StopThread pulses
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using JetBrains.Annotations;
using UnityEngine;

namespace SolvoTix
{
  /// <summary>
  /// Slouží k jednoduché realizaci thraedů
  /// </summary>
  public class CAsyncThread : IThread
  {
    public System.IO.ErrorEventHandler ErrorEvent { get; set; }
    public bool IsRunning { get; private set; }
    public int PriorityCount { get { return m_Queues.Length; } }

    /// <summary>
    /// Event signalizující, dokončené vyřízení všech požadavků v interní frontě
    /// </summary>
    public event Action QueueEmptyEventOnce
    {
      // Pulsing on add wakes an idle worker, so a handler added while the queues are already empty
      // still fires.
      add
      {
        m_queueEmptyEventOnce += value;
        Pulse();
      }
      remove
      {
        m_queueEmptyEventOnce -= value;
        Pulse();
      }
    }

    public double AverageTaskTime
    {
      get
      {
        Debug.LogWarning("AverageTaskTime called in release build");
        return -1;
      }
    }

    public double MaximumTaskTime
    {
      get
      {
        Debug.LogWarning("MaximumTaskTime called in release build");
        return -1;
      }
    }
    
    public int QueueSize
    {
      get
      {
        int size = 0;
        for (int i = 0, iLen = m_Queues.Length; i < iLen; i++)
          size += GetQueueSize(i);

        return size;
      }
    }
    
    public int[] QueueSizes
    {
      get
      {
        var len = m_Queues.Length;
        var result = new int[len];
        for (int i = 0; i < len; i++)
          result[i] = GetQueueSize(i);
        return result;
      }
    }

    private readonly Queue<TaskInfo>[] m_Queues;
    private event Action m_queueEmptyEventOnce;
    public CAsyncThread(int pPriorityCount = 1)
    {
      // pPriorityCount sets the number of queues; valid priorities run from 0 to pPriorityCount -
      // 1, and any other index throws when used.
      m_Queues = new Queue<TaskInfo>[pPriorityCount];
      for (int i = 0; i < pPriorityCount; i++)
        m_Queues[i] = new Queue<TaskInfo>();
    }

    public void StartThread([CanBeNull] string pName = null)
    {
      IsRunning = true;
      var thread = new Thread(ThreadUpdate)
      {
        Name = pName ?? "AsyncWorker"
      };
      thread.Start();
    }

    public void StopThread()
    {
      IsRunning = false;
      Pulse();
    }

    public int GetQueueSize(int pPriority)
    {
      var queue = m_Queues[pPriority];
      lock (queue)
        return queue.Count;
    }

    public void Enqueue(Action pAction, int pPriority = 0)
    {
      Enqueue(m_actionInvoker, pAction, pPriority);
    }

    /// <summary>
    /// Adapts an Action to WaitCallback: the Action travels as the callback argument and is cast
    /// back before being called.
    /// </summary>
    private readonly WaitCallback m_actionInvoker = (action => (action as Action)());

    public void Enqueue(WaitCallback pTask,object pArgs = null, int pPriority = 0)
    {
      var queue = m_Queues[pPriority];
      lock (queue)
      {
        queue.Enqueue(new TaskInfo(pTask, pArgs));
      }
      // Pulse comes after the item is queued, so the worker's empty check under m_sleepLock either
      // sees the item or is already waiting when the pulse arrives.
      Pulse();
    }

    private bool TryFindTask(int pPriority, out TaskInfo taskInfo)
    {
      var queue = m_Queues[pPriority];
      lock (queue)
      {
        if (queue.Count > 0)
        {
          taskInfo = queue.Dequeue();
          return true;
        }
      }

      taskInfo = TaskInfo.empty;
      return false;
    }

    private readonly object m_sleepLock = new object();
    
    private void ThreadUpdate()
    {
      var task = TaskInfo.empty;
      var priorityCount = m_Queues.Length;

      // IsRunning is only read between tasks, so StopThread ends the loop after the task in
      // progress finishes, and tasks still queued are left unrun.
      while (IsRunning)
      {
        var found = false;
        for (int i = 0; i < priorityCount; i++)
        {
          found = TryFindTask(i, out task);
          if (found)
            break;
        }

        if (found)
        {
          try
          {
            task.Invoke();
          }
          catch (Exception e)
          {
            ErrorEvent?.Invoke(this, new ErrorEventArgs(e));
          }
        }
        else
        {
          // Queue is empty -> raise onetime event
          if (m_queueEmptyEventOnce != null)
          {
            // Exchange takes the current handlers and clears the field in one step, so each
            // subscription fires at most once even if subscribers change concurrently.
            var queueEmptyEvent = Interlocked.Exchange(ref m_queueEmptyEventOnce, null);
            queueEmptyEvent?.Invoke();
          }
          
          // The re-check under the lock covers work or handlers that arrived after the scan; Pulse
          // takes the same lock, so a pulse cannot land between this check and Wait.
          lock (m_sleepLock)
            if (IsRunning && QueueSize == 0 && m_queueEmptyEventOnce == null)
              Monitor.Wait(m_sleepLock);
        }
      }
    }

    private void Pulse()
    {
      lock (m_sleepLock)
        Monitor.Pulse(m_sleepLock);
    }

    public void ResetStats()
    {
    }

    private struct TaskInfo
    {
      private readonly WaitCallback callback;
      private readonly object args;

      public TaskInfo(WaitCallback pTask, object pArgs = null)
      {
        callback = pTask;
        args = pArgs;
      }

      public void Invoke()
      {
        callback(args);
      }

      public static readonly TaskInfo empty = new TaskInfo();
    }
  }
}
