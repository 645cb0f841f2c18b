/*
 * Prisoner-type enemy that adds nothing to CEnemyPrisoner.
 */
using UnityEngine;
using SolvoTix;
using WelsarioGames;
namespace ZombieKiller {
    public class CEnemyDog : CEnemyPrisoner {}
}
