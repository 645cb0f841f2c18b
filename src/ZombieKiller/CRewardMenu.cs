/*
 * Keeps the reward message filled with the install reward coin amount. It sets the text on Awake
 * and again on every language change. On destroy it unsubscribes, but only while the translation
 * singleton still exists.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
	public class CRewardMenu : MonoBehaviour
	{
		[SerializeField]
		private Text textMessage = default(Text);

		private void Awake()
		{
			CAssert.IsAssigned( textMessage );

			AssignRewardText( CSingleton<CTranslation>.Instance );
			CSingleton<CTranslation>.Instance.OnLanguageChanged += AssignRewardText;
		}

		private void OnDestroy()
		{
			if( !CSingleton<CTranslation>.IsNull )
			{
				CSingleton<CTranslation>.Instance.OnLanguageChanged -= AssignRewardText; 
			}
		}

		private	void	AssignRewardText( CTranslation pTranslationText )
		{
			// The callback argument is ignored; the text comes from the singleton.
			textMessage.text = CSingleton<CTranslation>.Instance.GetText( "GunSelect.RewardMenu.Message", CScriptableSingleton<CConfigGame>.Instance.GetInstallRewardCoin() );
		}
	}
}
