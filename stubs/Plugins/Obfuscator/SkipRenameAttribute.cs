// Stand-in for Beebyte Obfuscator: the marker attribute that keeps a name from being renamed.
using System;

namespace Beebyte.Obfuscator
{
	/// <summary>
	/// Marks a class or member whose name must survive obfuscation (animation events, SendMessage targets).
	/// A marker only: nothing reads it at runtime.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = false)]
	public class SkipRenameAttribute : Attribute
	{
	}
}
