// Stand-in for LeanTween: the easing curves a tween can follow.

/// <summary>
/// Easing of a tween (linear when none is set).
/// </summary>
public enum LeanTweenType
{
	linear,
	easeOutQuad,
	easeInQuad,
	easeInOutQuad,
	easeInCirc,
	easeOutElastic,
}
