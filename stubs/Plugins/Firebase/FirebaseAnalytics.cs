// Stand-in for Firebase Analytics (Firebase.Analytics): keeps what it is told in memory and sends nothing.
using System.Collections.Generic;

namespace Firebase.Analytics
{
	/// <summary>
	/// One named event parameter.
	/// </summary>
	public class Parameter
	{
	}

	/// <summary>
	/// An event as it was logged (recorded by the stand-in).
	/// </summary>
	public class LoggedEvent
	{
		public string Name { get; private set; }

		public IList<Parameter> Parameters { get; private set; }

		public LoggedEvent(string pName, Parameter[] pParameters)
		{
			this.Name = pName;
			this.Parameters = (pParameters ?? new Parameter[0]).AsReadOnly();
		}
	}

	/// <summary>
	/// Analytics. Events are recorded (when collection is enabled) in <see cref="LoggedEvents"/>,
	/// the user ID and user properties are kept; nothing leaves this machine.
	/// </summary>
	public static class FirebaseAnalytics
	{
		#region Constants

		public const string EventLogin = "login";
		public const string UserPropertySignUpMethod = "sign_up_method";

		#endregion

		private static readonly object sync = new object();
		private static readonly List<LoggedEvent> loggedEvents = new List<LoggedEvent>();
		private static readonly Dictionary<string, string> userProperties = new Dictionary<string, string>();
		private static bool analyticsCollectionEnabled = true;
		private static string userId;

		#region Recorded state

		/// <summary>
		/// The events logged so far, oldest first (a copy).
		/// </summary>
		public static IList<LoggedEvent> LoggedEvents
		{
			get
			{
				lock (sync)
				{
					return loggedEvents.ToArray();
				}
			}
		}

		public static string UserId
		{
			get
			{
				lock (sync)
				{
					return userId;
				}
			}
		}

		/// <summary>
		/// The value of a user property, or null when it was never set.
		/// </summary>
		public static string GetUserProperty(string pName)
		{
			lock (sync)
			{
				string tmpValue;
				return userProperties.TryGetValue(pName, out tmpValue) ? tmpValue : null;
			}
		}

		#endregion

		#region API

		public static void SetAnalyticsCollectionEnabled(bool pEnabled)
		{
			lock (sync)
			{
				analyticsCollectionEnabled = pEnabled;
			}
		}

		public static void SetUserId(string pUserId)
		{
			lock (sync)
			{
				userId = pUserId;
			}
		}

		/// <summary>
		/// Sets a user property; a null value removes it.
		/// </summary>
		public static void SetUserProperty(string pName, string pProperty)
		{
			lock (sync)
			{
				if (pProperty == null)
				{
					userProperties.Remove(pName);
				}
				else
				{
					userProperties[pName] = pProperty;
				}
			}
		}

		public static void LogEvent(string pName)
		{
			LogEvent(pName, new Parameter[0]);
		}

		public static void LogEvent(string pName, params Parameter[] pParameters)
		{
			lock (sync)
			{
				if (analyticsCollectionEnabled)
				{
					loggedEvents.Add(new LoggedEvent(pName, pParameters));
				}
			}
		}

		#endregion
	}
}
