/*
 * A persistent update hub: AddUpdateEvent registers an action that runs every frame until it is
 * removed by the returned id. deltaTime is the unscaled frame time, for fades and mini-games that
 * must run while the game time is paused or slowed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolvoTix
{
	[CSingleton(true)]
	public class CTimer : CSingleton<CTimer>
	{
		#region Fields
		private readonly Dictionary<int, Action> updateEvents = new Dictionary<int, Action>(new IntDictionaryComparer());
		private readonly List<int> updateIds = new List<int>();
		private int nextId = 1;
		#endregion

		#region Properties
		/// <summary>Unscaled duration of the last frame in seconds.</summary>
		public float deltaTime
		{
			get { return Time.unscaledDeltaTime; }
		}
		#endregion

		#region Unity Methods
		private void Update()
		{
			// Ids are copied first, so an action may add or remove events while the list runs.
			this.updateIds.Clear();
			this.updateIds.AddRange(this.updateEvents.Keys);
			for (int i = 0; i < this.updateIds.Count; i++)
			{
				Action tmpAction;
				if (this.updateEvents.TryGetValue(this.updateIds[i], out tmpAction) && tmpAction != null)
				{
					tmpAction();
				}
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Runs pAction every frame from the next Update on. Returns the id for RemoveUpdateEvent.
		/// </summary>
		public int AddUpdateEvent(Action pAction)
		{
			int tmpId = this.nextId++;
			this.updateEvents.Add(tmpId, pAction);
			return tmpId;
		}

		/// <summary>True while the event with pId is registered.</summary>
		public bool ContainsEvent(int pId)
		{
			return this.updateEvents.ContainsKey(pId);
		}

		/// <summary>Stops the event with pId; an unknown id is ignored.</summary>
		public void RemoveUpdateEvent(int pId)
		{
			this.updateEvents.Remove(pId);
		}
		#endregion
	}
}
