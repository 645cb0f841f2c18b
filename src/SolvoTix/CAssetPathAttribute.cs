/*
 * Names the Resources path (without extension) from which a CScriptableSingleton loads its asset.
 */
using System;

namespace SolvoTix
{
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class CAssetPathAttribute : Attribute
	{
		#region Fields
		private readonly string path;
		#endregion

		#region Constructors
		public CAssetPathAttribute(string pPath)
		{
			this.path = pPath;
		}
		#endregion

		#region Properties
		/// <summary>Resources path of the asset, e.g. "Config".</summary>
		public string Path
		{
			get { return this.path; }
		}
		#endregion
	}
}
