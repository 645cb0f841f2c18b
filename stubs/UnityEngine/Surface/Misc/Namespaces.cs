// Stand-in for the UnityEngine namespaces that the game's files import without using a member (Assertions, Analytics): one placeholder each, so the `using` lines compile.
namespace UnityEngine.Assertions
{
	/// <summary>Placeholder: nothing of this namespace is used.</summary>
	internal static class CAssertionsPlaceholder { }
}

namespace UnityEngine.Analytics
{
	/// <summary>Placeholder: nothing of this namespace is used.</summary>
	internal static class CAnalyticsPlaceholder { }
}
