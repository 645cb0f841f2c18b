// Stand-in for Firebase Cloud Messaging (Firebase.Messaging): hands a registration token made on this machine to each new token handler; a message arrives only when a test delivers one.
using System;

namespace Firebase.Messaging
{
	/// <summary>
	/// A received message.
	/// </summary>
	public class FirebaseMessage
	{
		public string From { get; set; }

		public string MessageId { get; set; }
	}

	public sealed class TokenReceivedEventArgs : EventArgs
	{
		public string Token { get; private set; }

		public TokenReceivedEventArgs(string pToken)
		{
			this.Token = pToken;
		}
	}

	public sealed class MessageReceivedEventArgs : EventArgs
	{
		public FirebaseMessage Message { get; private set; }

		public MessageReceivedEventArgs(FirebaseMessage pMessage)
		{
			this.Message = pMessage;
		}
	}

	/// <summary>
	/// Messaging. As with the SDK, subscribing to <see cref="TokenReceived"/> delivers the device's
	/// registration token to the new handler; with no server, a message is received only through <see cref="Receive"/>.
	/// </summary>
	public static class FirebaseMessaging
	{
		private static readonly object sync = new object();
		private static readonly string token = Guid.NewGuid().ToString("N");
		private static EventHandler<TokenReceivedEventArgs> tokenReceived;
		private static EventHandler<MessageReceivedEventArgs> messageReceived;

		public static event EventHandler<TokenReceivedEventArgs> TokenReceived
		{
			add
			{
				lock (sync)
				{
					tokenReceived += value;
				}
				if (value != null)
				{
					value(null, new TokenReceivedEventArgs(token));
				}
			}
			remove
			{
				lock (sync)
				{
					tokenReceived -= value;
				}
			}
		}

		public static event EventHandler<MessageReceivedEventArgs> MessageReceived
		{
			add
			{
				lock (sync)
				{
					messageReceived += value;
				}
			}
			remove
			{
				lock (sync)
				{
					messageReceived -= value;
				}
			}
		}

		/// <summary>
		/// Delivers a message to the handlers, as the service does when one arrives (tests only).
		/// </summary>
		internal static void Receive(FirebaseMessage pMessage)
		{
			EventHandler<MessageReceivedEventArgs> tmpHandlers;
			lock (sync)
			{
				tmpHandlers = messageReceived;
			}
			if (tmpHandlers != null)
			{
				tmpHandlers(null, new MessageReceivedEventArgs(pMessage));
			}
		}
	}
}
