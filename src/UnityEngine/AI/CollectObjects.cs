/*
 * Three choices with fixed values 0 to 2, and All is the default.
 */
namespace UnityEngine.AI
{
    public enum CollectObjects
    {
        All = 0,
        Volume = 1,
        Children = 2,
    }
}
