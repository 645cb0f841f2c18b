/*
 * Prepares and runs the mini game for the player's current map day. At Start it finds the first
 * config whose day matches, then the first prefab of the same mini game type. It instantiates that
 * prefab hidden under the canvas holder and keeps the config. TryPlayMiniGame shows and
 * initializes the instance against an enemy while the player is alive and the game is not done.
 * SetMinigameDone marks it done and hides it, so it is not offered again during this manager's
 * life. Awake only logs setup problems.
 */
using System.Collections.Generic;
using SolvoTix;

using UnityEngine;

namespace ZombieKiller
{
	public class CMiniGameManager : MonoBehaviour
	{
		[ SerializeField ] private List<CConfigMiniGameBase> miniGamesConfigs;


		[ Header( "Mini Games holder on Canvas" ) ]
		[ SerializeField ] public RectTransform miniGamesCanvasHolder;

		/// <summary>
		/// Read once in Start, so a day change while the scene runs is not picked up.
		/// </summary>
		private int  actualDay;
		/// <summary>
		/// Stays true once set; TryPlayMiniGame checks it before showing the game.
		/// </summary>
		private bool actualMiniGameDone;

		[ Header( "Mini Games" ) ]
		[ SerializeField ] private List<CMiniGameControllerBase> miniGamePrefabs;

		private CMiniGameControllerBase instantiatedMiniGamePrefab;

		private CConfigMiniGameBase instantiatedMiniGameConfig;

		/// <summary>
		/// False when no config and prefab pair matched the day; TryPlayMiniGame then logs an error
		/// on each call.
		/// </summary>
		private bool miniGameWasInstantiated;

		private void Awake( )
		{
			InitializationCheck( );
		}

		private void Start( )
		{
			actualDay = GetActualGameDay( );
			InstantiateMiniGameForDay( );
		}

		public void TryPlayMiniGame( CEnemyBase pEnemy )
		{
			if ( !CSingleton<CGameController>.Instance.playerController.healthController.IsAlive( ) )
			{
				Debug.Log( pEnemy + " dont play minigame, player is already dead." );
				return;
			}


			if ( miniGameWasInstantiated )
			{
				// A finished mini game is skipped without a log.
				if ( !actualMiniGameDone )
				{
					instantiatedMiniGamePrefab.gameObject.SetActive( true );
					instantiatedMiniGamePrefab.InitializeMiniGame( pEnemy, instantiatedMiniGameConfig );
				}
			}
			else
			{
				CDebug.LogError( "There is no miniGame for current day" );
			}
		}

		public bool IsActualMinigameDone( )
		{
			return actualMiniGameDone;
		}

		public void SetMinigameDone( )
		{
			actualMiniGameDone = true;
			DisableDoneMinigame( );
		}

		public void DisableDoneMinigame( )
		{
			// Needs an instantiated mini game, otherwise instantiatedMiniGamePrefab is null.
			instantiatedMiniGamePrefab.gameObject.SetActive( false );
		}

		private int GetActualGameDay( )
		{
			return CSingleton<CZombieKiller>.Instance.GetPlayerData( ).GetMapDay( );
		}

		private void InstantiateMiniGameForDay( )
		{
			// Example: configs for days 1 and 3 with actualDay 3 select the second config, then
			// the first prefab whose type matches it. If no prefab matches, the search moves on to
			// later configs for the same day.
			for ( int i = 0; i < miniGamesConfigs.Count; i++ )
			{
				if ( miniGamesConfigs[ i ].dayOfMinigame == actualDay )
				{
					for ( int j = 0; j < miniGamePrefabs.Count; j++ )
					{
						if ( miniGamesConfigs[ i ].miniGameType == miniGamePrefabs[ j ].miniGameType )
						{
							instantiatedMiniGamePrefab = Instantiate( miniGamePrefabs[ j ].gameObject, miniGamesCanvasHolder ).GetComponent<CMiniGameControllerBase>( );
							instantiatedMiniGamePrefab.gameObject.SetActive( false );
							// Created inactive with its content disabled, so nothing shows until
							// TryPlayMiniGame activates it.
							instantiatedMiniGamePrefab.EnableContent( false );
							instantiatedMiniGameConfig = miniGamesConfigs[ i ];
							miniGameWasInstantiated    = true;
							return;
						}
					}
				}
			}
		}

		private void InitializationCheck( )
		{
			CAssert.IsAssigned( miniGamesCanvasHolder );

			if ( miniGamePrefabs == null )
			{
				CDebug.LogError( "this.miniGamePrefabs == null -> InitializationCheck() -> CMiniGameManager()" );
			}
			else
			{
				if ( miniGamePrefabs.Count == 0 )
				{
					CDebug.LogError( "Number of minigame prefabs = 0 -> InitializationCheck() -> CMiniGameManager()" );
					// Returning here skips the config list checks whenever the prefab list is
					// empty.
					return;
				}
				else
				{
					for ( int i = 0; i < miniGamePrefabs.Count; i++ )
					{
						if ( miniGamePrefabs[ i ] == null )
						{
							CDebug.LogError( "One or more mini game prefabs from list are missing. -> InitializationCheck() -> CMiniGameManager()" );
						}
					}
				}
			}

			if ( miniGamesConfigs == null )
			{
				CDebug.LogError( "this.listOfMiniGames == null -> InitializationCheck() -> CMiniGameManager()" );
			}
			else
			{
				if ( miniGamesConfigs.Count == 0 )
				{
					CDebug.LogError( "Number of minigames = 0 -> InitializationCheck() -> CMiniGameManager()" );
					return;
				}
				else
				{
					for ( int i = 0; i < miniGamesConfigs.Count; i++ )
					{
						if ( miniGamesConfigs[ i ] == null )
						{
							CDebug.LogError( "One or more mini games from list are missing. -> InitializationCheck() -> CMiniGameManager()" );
						}
					}
				}
			}
		}
	}
}
