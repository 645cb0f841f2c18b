// Stand-in for Firebase (Firebase.App): the dependency check, which finds every dependency present.
using System.Threading.Tasks;

namespace Firebase
{
	/// <summary>
	/// Whether the services Firebase needs on the device are there.
	/// </summary>
	public enum DependencyStatus
	{
		Available = 0,
		UnavailableOther = 7,
	}

	/// <summary>
	/// The Firebase app. On this machine there is nothing to fix: every check answers Available.
	/// </summary>
	public class FirebaseApp
	{
		#region Dependencies

		public static DependencyStatus CheckDependencies()
		{
			return DependencyStatus.Available;
		}

		public static Task FixDependenciesAsync()
		{
			return Task.CompletedTask;
		}

		#endregion
	}
}
