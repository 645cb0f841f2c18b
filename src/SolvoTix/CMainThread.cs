/*
 * Runs queued actions on Unity's main thread from this component's Update. Each action is dequeued
 * under the queue lock and invoked outside it, so an action can queue more work.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SolvoTix
{
  /// <summary>
  /// Slouží jako thread pro beckend a to pomocí UPDATE
  /// </summary>
  public class CMainThread : MonoBehaviour, IThread
  {
    public System.IO.ErrorEventHandler ErrorEvent { get; set; }
    public bool IsRunning { get { return isActiveAndEnabled; } }
    public int QueueSize { get { return mainThreadQueue.Count; } }

    public int maxTasksPerUpdate = int.MaxValue;

    private readonly Queue<Action> mainThreadQueue = new Queue<Action>();

    public void Enqueue(Action pAction)
    {
      lock (mainThreadQueue)
        mainThreadQueue.Enqueue(pAction);
    }

    void Update()
    {
      // maxTasksPerUpdate caps the work per frame: with a cap of 3 and five actions queued, three
      // run now and two run next frame. A value of 0 or below never matches, so the loop drains
      // the whole queue.
      for (int processedTasks = 0; true; processedTasks++)
      {
        Action action;
        lock (mainThreadQueue)
        {
          if (mainThreadQueue.Count == 0)
            break;
          action = mainThreadQueue.Dequeue();
        }

        try
        {
          action();
        }
        catch (Exception e)
        {
          if (ErrorEvent != null)
            ErrorEvent(this, new ErrorEventArgs(e));
        }

        if (processedTasks + 1 == maxTasksPerUpdate)
          break;
      }
    }
  }
}
