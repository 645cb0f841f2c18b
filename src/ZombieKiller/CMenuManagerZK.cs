/*
 * Menu manager that refuses to open or close menus while the current menu is animating or a queued
 * operation is still opening or animating. Outside gameplay, when no CGameController exists, a
 * blocked OpenMenu always returns null. During gameplay, pExecuteImmediately overrides the block.
 * CloseCurrentMenu has no override. Callers of OpenMenu must handle a null result.
 */
using System;
using SolvoTix;
using UnityEngine;


namespace ZombieKiller
{
	public class CMenuManagerZK : CMenuManager
	{
		/// <summary>
		/// Gives the confirm dialog the same numeric id as StandardPopup.
		/// </summary>
		public enum MENU { MENU_CONFIRM_DIALOG = EGameMenuId.StandardPopup }
		/* PUBLIC */

		/* PROTECTED */

		/* PRIVATE */
		[SerializeField]
		private EGameMenuId	baseMenuId = default(EGameMenuId);

		/* DEBUG */


		/* extra class */




		/* SET, GET */


		/* CONSTRUCTOR */
		public CMenuManagerZK()
		{
		}

		/* PUBLIC */
		public bool IsMenuWithIdOpened( EGameMenuId pId )
		{
			for( int i = 0; i < openedMenus.Count; ++i )
			{
				// Matching is by GameObject name, so a menu counts only if its object is named
				// exactly after the EGameMenuId member.
				if( openedMenus[ i ].name.Equals( pId.ToString() ) )
				{
					return true;
				}
			}
			return false;
		}
			
		/* override */
		public override int GetBaseMenuId()
		{
			return ( int ) baseMenuId;
		}

		public override CMenuBase OpenMenu( int pId, bool pCloseCurrent = true, bool pPlayAnim = true, bool pExecuteImmediately = false )
		{
			CMenuBase actualMenu = GetActualMenu();
			if( actualMenu != null )
			{
				CMenuBase.EMenuState menuState = actualMenu.MenuState;

				if( CSingleton<CGameController>.IsNull )
				{
					if( menuState == CMenuBase.EMenuState.Opening || menuState == CMenuBase.EMenuState.Closing || IsProcessingMenu() )
					{
						return null;
					}
				}
				else
				{
					if( menuState == CMenuBase.EMenuState.Opening || menuState == CMenuBase.EMenuState.Closing || IsProcessingMenu() )
					{
						// Only in gameplay can a caller force the open through a busy state.
						if( !pExecuteImmediately )
							return null;
					}
				}
			}

			return base.OpenMenu( pId, pCloseCurrent, pPlayAnim, pExecuteImmediately );
		}

		public override void CloseCurrentMenu()
		{
			CMenuBase actualMenu = GetActualMenu();
			if( actualMenu != null )
			{
				CMenuBase.EMenuState menuState = actualMenu.MenuState;
				if( menuState == CMenuBase.EMenuState.Opening || menuState == CMenuBase.EMenuState.Closing || IsProcessingMenu() )
				{
					return;
				}
			}

			base.CloseCurrentMenu();
		}

		/* Public */
		public bool IsProcessingMenu()
		{
			// No queued operation means not busy; otherwise busy if it opens or plays an
			// animation.
			return currentProcessingMenu.HasValue ? ( currentProcessingMenu.Value.DoOpen || currentProcessingMenu.Value.PlayAnim ) : false;
		}

		/* PROTECTED */


		/* PRIVATE */
	}
}
