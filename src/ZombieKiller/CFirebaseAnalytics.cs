/*
 * Starts Firebase Analytics for a given user id, first making sure the Firebase dependencies are
 * available and trying to fix them if they are not. Once ready, it enables collection, sets the
 * sign-up method property and the user id, logs a login event and then starts Firebase messaging.
 */
using UnityEngine;
using Firebase;
using Firebase.Analytics;

namespace ZombieKiller
{
	public class CFirebaseAnalytics : MonoBehaviour
  {
    DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;

    public void Initialize(string pUserId)
    {
      // Check that all of the necessary dependencies for Firebase are present.
      this.dependencyStatus = FirebaseApp.CheckDependencies();
      if (this.dependencyStatus != DependencyStatus.Available)
      {
        // The continuation runs after the fix attempt ends, whatever its result, so the status is
        // checked again before initializing.
        FirebaseApp.FixDependenciesAsync().ContinueWith(task =>
        {
          this.dependencyStatus = FirebaseApp.CheckDependencies();
          if (this.dependencyStatus == DependencyStatus.Available)
          {
            InitializeFirebase(pUserId);
          }
          else
          {
            Debug.LogError("Could not resolve all Firebase dependencies: " + this.dependencyStatus);
          }
        });
      }
      else
      {
        InitializeFirebase(pUserId);
      }
    }

    private void InitializeFirebase(string pUserId)
    {
      FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
      // Set a user property when a user logs in. 
        FirebaseAnalytics.SetUserProperty(FirebaseAnalytics.UserPropertySignUpMethod, "Google");
        FirebaseAnalytics.SetUserId(pUserId);
        AnalyticsLogin();
    }

    private void AnalyticsLogin()
    {
      FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin);
      CZombieKiller.Instance.firebaseMessaging.InitializeFirebaseMessaging();
    }

    void OnDestroy()
    {
    }


  }
}
