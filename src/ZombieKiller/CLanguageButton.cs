/*
 * Image switch for the UI language. Settings store a one-based index, while the switch uses a
 * zero-based one. Start applies the stored choice through RefreshComponent, so the language is
 * refreshed on startup as well as on each change.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
	public class CLanguageButton : CSwitchButtonImage
	{
		/* PUBLIC */


		/* PROTECTED */


		/* PRIVATE */


		/* DEBUG */


		/* extra class */


		/* SET, GET */


		/* CONSTRUCTOR */
		public CLanguageButton()
		{
		}

		/* PUBLIC */


		/* PROTECTED */


		/* PRIVATE */

		/* override */
		private void Start()
		{
			currentComponentIndex = CSingleton<CZombieKiller>.Instance.settings.SupportedLanguageIndex - 1;
			RefreshComponent();
		}

		protected override void RefreshComponent()
		{
			base.RefreshComponent();

			CSingleton<CZombieKiller>.Instance.settings.SupportedLanguageIndex = currentComponentIndex + 1;
			CSingleton<CZombieKiller>.Instance.settings.RefreshLanguage();
		}
	}
}
