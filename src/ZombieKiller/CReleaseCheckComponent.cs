/*
 * Switches its own GameObject off in Awake, the first time the object becomes active.
 */
using SolvoTix;


namespace ZombieKiller
{
	public class CReleaseCheckComponent : CExtendedMonoBehaviour
	{
		private void Awake()
		{
			gameObject.SetActive( false );
		}
	}
}
