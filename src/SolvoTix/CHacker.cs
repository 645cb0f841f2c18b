/*
 * Reports whether the device counts as hacked by passing on the Android root check from
 * CAndroidRoot.
 */
namespace SolvoTix
{
    public class CHacker
    {
        public CHacker() { }

        public static bool IsDeviceHacked()
        {
            var deviceIsHacked = false;
            deviceIsHacked = CAndroidRoot.IsDeviceRooted();
            return deviceIsHacked;
        }
    }
}
