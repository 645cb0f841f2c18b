/*
 * Observer of the map's CLightsManager that hides its object in Awake and, on each Refresh, shows
 * it only on standalone platforms, so these lights stay off everywhere else.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller {
    public class CLightItem : CObserver
    {
        protected override void Awake()
        {
            base.Awake();
            gameObject.SetActive(false);
	    }

	    protected override void InitSubject()
	    {
            LoadSubjectByTag<CLightsManager>("Map");
	    }
	
        public override void Refresh()
        {
            gameObject.SetActive(CSolvoTix.Platform.IsStandalone());
        }
    }
}
