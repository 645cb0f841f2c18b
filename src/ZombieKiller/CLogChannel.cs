/*
 * Holds shared channel-name strings, one for enemies and one for the menu.
 */
namespace ZombieKiller
{
    /// <summary>
    /// 로그 채널명 상수.
    /// </summary>
	public static class CLogChannel
	{
		public static string Enemy = "Enemy";
		public static string Menu = "Menu";
    }
}
