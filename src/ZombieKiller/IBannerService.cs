/*
 * Contract for showing or hiding a banner; each implementation decides how.
 */
namespace ZombieKiller
{
    public interface IBannerService
    {
        void ShowBanner(bool reCreateBanner, bool commingFromGame);
        void HideBanner();
    }
}
