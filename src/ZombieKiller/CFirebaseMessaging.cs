/*
 * Subscribes once to the Firebase messaging token and message events and logs what arrives.
 */
using UnityEngine;
using Firebase.Messaging;
using Firebase;

namespace ZombieKiller
{
	public class CFirebaseMessaging : CExtendedMonoBehaviour
	{
		bool initialized = false;

		public void InitializeFirebaseMessaging()
		{
			if (this.initialized == false)
			{
				try
				{
					FirebaseMessaging.TokenReceived += OnTokenReceived;
					FirebaseMessaging.MessageReceived += OnMessageReceived;
				}
				catch (System.Exception e)
				{
					Debug.LogError("KNOWN ERROR: " + e);
				}

				// Set even when subscribing throws, so a failed subscription is not retried on
				// later calls.
				this.initialized = true;
			}
		}


		public void OnTokenReceived(object sender, TokenReceivedEventArgs token)
		{
			Debug.Log("Received Registration Token: " + token.Token);
		}

		public void OnMessageReceived(object sender, MessageReceivedEventArgs e)
		{
			Debug.Log("Received a new message from: " + e.Message.From);
		}
	}
}
