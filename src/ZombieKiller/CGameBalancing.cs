/*
 * Keeps a running total of added coins in player prefs and logs that total plus the configured
 * start coins.
 */
using SolvoTix;
using UnityEngine;


namespace ZombieKiller
{
	public class CGameBalancing
	{
		/// <summary>
		/// The key is fixed, so every CGameBalancing instance reads and writes the same stored
		/// total.
		/// </summary>
		private string prefsKeyCompleteCoins = "GameBalancingCompleteCoins";
		
		public CGameBalancing()
		{
		}

		public void AddCoins(int pCoins)
		{
			// Read, add, write, with a default of 0. A first call with 50 stores 50, and a later
			// call with -20 leaves 30.
			int coins = CPlayerPrefsX.GetInt(this.prefsKeyCompleteCoins, 0);
			coins += pCoins;
			CPlayerPrefsX.SetInt( this.prefsKeyCompleteCoins, coins );
		}

		public void ShowInfo()
		{
			// Only reads. For example, 100 start coins and 30 stored gives a logged 130.
			CDebug.Log("Complete added coins: " + ( CScriptableSingleton<CConfigGame>.Instance.GetStartCoins() + CPlayerPrefsX.GetInt( this.prefsKeyCompleteCoins, 0 ) ) );
		}
	}
}
