/*
 * Inherits all behaviour from CEnemyTrenchcoat without changes.
 */
using UnityEngine;
using SolvoTix;
using WelsarioGames;
namespace ZombieKiller {
    public class CEnemyGeneral : CEnemyTrenchcoat {}
}
