/*
 * The SolvoTix.Actor.Zombie namespace is imported by game files but holds no type they use.
 */
namespace SolvoTix.Actor.Zombie
{
}
