using SolvoTix;

namespace ZombieKiller
{
	public class CQualityButton : CSwitchButtonBase
	{
		/* PUBLIC */


		/* PROTECTED */


		/* PRIVATE */


		/* DEBUG */


		/* extra class */


		/* SET, GET */


		/* CONSTRUCTOR */
		public CQualityButton()
		{
		}

		/* PUBLIC */


		/* PROTECTED */


		/* PRIVATE */

		/* override */
		private void Start()
		{
			currentComponentIndex = CSingleton<CZombieKiller>.Instance.settings.Quality;
			RefreshComponentText();
		}

		protected override void RefreshComponent()
		{
			CSingleton<CZombieKiller>.Instance.settings.Quality = currentComponentIndex;
		}
	}
}
