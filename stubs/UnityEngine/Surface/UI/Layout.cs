// Stand-in for UnityEngine.UI.HorizontalLayoutGroup: no layout pass.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class HorizontalLayoutGroup : UIBehaviour { }
}
