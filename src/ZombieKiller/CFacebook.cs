using Facebook.Unity;
using SolvoTix;

namespace ZombieKiller
{
  public class CFacebook : CExtendedMonoBehaviour
  {
    private void Awake()
    {
      if (!FB.IsInitialized)
      {
        if (CSolvoTix.Platform.IsMobile())
        {
          // Initialize the Facebook SDK
          FB.Init(InitCallback, OnHideUnity);
        }
      }
      else
      {
        // Already initialized, signal an app activation App Event
        if (CSolvoTix.Platform.IsMobile())
        {
          FB.ActivateApp();
        }
      }
    }

    private void InitCallback()
    {
      if (FB.IsInitialized)
      {
        // Signal an app activation App Event
        FB.ActivateApp();
      }
      else
      {
        UnityEngine.Debug.Log("Failed to Initialize the Facebook SDK");
      }
    }
    private void OnHideUnity(bool isGameShown)
    {
      if (!isGameShown)
      {
        // Pause the game - we will need to hide
        UnityEngine.Time.timeScale = 0;
      }
      else
      {
        // Resume the game - we're getting focus again
        UnityEngine.Time.timeScale = 1;
      }
    }
  }
}
