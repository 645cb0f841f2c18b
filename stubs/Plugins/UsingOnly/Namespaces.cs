// Stand-in for the namespaces that the game's files import and never use (DOTween, TextMesh Pro and others): one placeholder each, so the `using` lines compile.
namespace WelsarioGames
{
	internal static class CNamespacePlaceholder
	{
	}
}

namespace Soft.Data
{
	internal static class CNamespacePlaceholder
	{
	}
}

namespace TMPro
{
	internal static class CNamespacePlaceholder
	{
	}
}

namespace DG.Tweening
{
	internal static class CNamespacePlaceholder
	{
	}
}

namespace Translation
{
	internal static class CNamespacePlaceholder
	{
	}
}

namespace Stores
{
	internal static class CNamespacePlaceholder
	{
	}
}

namespace Sample
{
	internal static class CNamespacePlaceholder
	{
	}
}

namespace LPWAsset
{
	internal static class CNamespacePlaceholder
	{
	}
}
