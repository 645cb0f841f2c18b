// Stand-in for Steamworks.NET: the attribute that ties a callback record to its native callback number.
using System;

namespace Steamworks
{
	/// <summary>
	/// Names the native callback number of a callback record (the same number as its k_iCallback).
	/// </summary>
	[AttributeUsage(AttributeTargets.Struct, AllowMultiple = false)]
	public class CallbackIdentityAttribute : Attribute
	{
		public int Identity { get; set; }

		public CallbackIdentityAttribute(int pCallbackNum)
		{
			this.Identity = pCallbackNum;
		}
	}
}
