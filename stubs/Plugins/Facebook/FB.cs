// Stand-in for the Facebook SDK (Facebook.Unity): initialising succeeds at once; app events are counted, nothing is sent.
namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool pIsUnityShown);

	/// <summary>
	/// The SDK's entry point.
	/// </summary>
	public static class FB
	{
		#region Properties

		public static bool IsInitialized { get; private set; }

		/// <summary>
		/// How many times an app activation was reported.
		/// </summary>
		public static int ActivateAppCount { get; private set; }

		#endregion

		#region API

		/// <summary>
		/// Initialises the SDK, then calls <paramref name="pOnInitComplete"/>. The hide handler is
		/// called only when the SDK shows its own UI, which the stand-in never does.
		/// </summary>
		public static void Init(InitDelegate pOnInitComplete = null, HideUnityDelegate pOnHideUnity = null, string pAuthResponse = null)
		{
			IsInitialized = true;
			if (pOnInitComplete != null)
			{
				pOnInitComplete();
			}
		}

		/// <summary>
		/// Reports an app activation; the SDK refuses it before initialisation.
		/// </summary>
		public static void ActivateApp()
		{
			if (IsInitialized == false)
			{
				throw new System.InvalidOperationException("Facebook object is not yet loaded.  Did you call FB.Init() ?");
			}
			ActivateAppCount++;
		}

		#endregion
	}
}
