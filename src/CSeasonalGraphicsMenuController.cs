/*
 * Switches on Christmas decorations in the menus when the local date lies inside the window set in
 * CConfigGame.xMasDateTime. Init runs the static date check and, if it passes, activates every
 * listed particle object and the GameObjects of the base menu, gun select and level map images.
 * Nothing here switches them off, so outside the window they keep their scene state.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;
using ZombieKiller;

public class CSeasonalGraphicsMenuController : MonoBehaviour
{
	[Header( "Xmas" )][Header( "Base menu" )]
	[SerializeField]
	private	Image[]  baseMenuXmasItems = default( Image[] );

	[SerializeField]
	private	GameObject[] xMasParticles = default( GameObject[] );

	[Header( "Gun select" )]
	[SerializeField]
	private	Image[]  gunSelectXmasItems = default( Image[] );

	[Header( "Level select map" )]
	[SerializeField]
	private	Image[]  levelSelectMapItems = default( Image[] );


	private void Awake()
	{
	}

	public static bool DateIsFromRange()
	{
		CConfigGame.SeasonalDateTime sDate = CScriptableSingleton<CConfigGame>.Instance.xMasDateTime;

		System.DateTime now = System.DateTime.Now;

		int yearOffset = 0;
		// A start month after the end month means the window wraps past New Year: start 12/20 and
		// end 1/6 gives yearOffset 1.
		if( sDate.startMonth > sDate.endMonth )
			yearOffset = 1;

		System.DateTime startDateTime;
		System.DateTime endDateTime;
		// The half of the year picks the side of New Year. With that window in March, the range is
		// last year's 12/20 to this year's 1/6 23:59:59; in November it is this year's 12/20 to
		// next year's 1/6.
		if( now.Month <= 6 )
		{
			startDateTime = new System.DateTime( now.Year - yearOffset, sDate.startMonth, sDate.startDay, 0, 0, 0 );
			endDateTime = new System.DateTime( now.Year, sDate.endMonth, sDate.endDay, 23, 59, 59 );
		}
		else
		{
			startDateTime = new System.DateTime( now.Year, sDate.startMonth, sDate.startDay, 0, 0, 0 );
			endDateTime = new System.DateTime( now.Year + yearOffset, sDate.endMonth, sDate.endDay, 23, 59, 59 );
		}

		bool likeABoss = CScriptableSingleton<CConfigDebug>.Instance.likeABoss;

		if( now > startDateTime && now < endDateTime )
		{
			return true;
		}
		// The debug likeABoss flag makes the check pass outside the window as well.
		return likeABoss ? true : false;
	}

	public void Init()
	{
		if( DateIsFromRange() )
		{
			EnableXMas(true);
		}
	}

	private void EnableXMas( bool pEnable )
	{
		for( int i = 0; i < xMasParticles.Length; i++ )
		{
			xMasParticles[ i ].SetActive( pEnable );
		}

		for( int i = 0; i < baseMenuXmasItems.Length; i++ )
		{
			baseMenuXmasItems[ i ].gameObject.SetActive( pEnable );
		}

		for( int i = 0; i < gunSelectXmasItems.Length; i++ )
		{
			gunSelectXmasItems[ i ].gameObject.SetActive( pEnable );
		}

		for( int i = 0; i < levelSelectMapItems.Length; i++ )
		{
			levelSelectMapItems[ i ].gameObject.SetActive( pEnable );
		}
	}
}
