/*
 * Base of the config tables imported from spreadsheets: a ScriptableObject whose subclass declares
 * its serialized rows array of TRow; the asset is filled from its JSON resource like any
 * ScriptableObject config.
 */
using UnityEngine;

namespace SolvoTix
{
	public abstract class CSheetTable<TRow> : ScriptableObject where TRow : struct
	{
	}
}
