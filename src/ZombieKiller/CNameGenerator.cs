/*
 * Builds random player names from a "names" text resource. The constructor reads the resource once
 * into first-name and second-name lists, switching lists at a marker line. GenerateName joins one
 * random entry from each list with a zero-padded three-digit number, and retries until the result
 * has at most 24 characters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SolvoTix;

using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Assertions;

namespace ZombieKiller
{

	/// <summary>
	/// Generování náhodného jména ze seznamu jmen.
	/// </summary>
    public class CNameGenerator
    {
		//------------------------------------------------------------------------
		List<string> firstNames = new List<string>();
		List<string> secondNames = new List<string>();

		//------------------------------------------------------------------------
		public CNameGenerator()
		{
			// The resource is loaded on every construction, so each instance rereads and reparses
			// it.
			TextAsset namesText = (TextAsset)Resources.Load("names");

			StringReader reader = new StringReader (namesText.text);

			string line = null;

			bool firsts = true;

			while((line = reader.ReadLine()) != null)
			{
				// Lines before the SECONDNAMES marker go to first names; the marker lines
				// themselves are skipped.
				if (line == "FIRSTNAMES")
					continue;
				else if (line == "SECONDNAMES") 
				{
					firsts = false;
					continue;
				}

				// Only the first letter is uppercased, so "alex" becomes "Alex" and the rest stays
				// as written.
				line = Char.ToUpper (line [0]) + line.Substring (1);

				if (firsts)
					firstNames.Add (line);
				else 
				{
					secondNames.Add (line);
				}
			}
		}


		//------------------------------------------------------------------------
		public string GenerateName()
		{

			string generatedName = null;

			do {
				// The integer Range excludes its upper bound, giving 0–999, and "000" pads it. For
				// example, "Alex", "Stone" and 7 give "AlexStone007".
				generatedName = firstNames[UnityEngine.Random.Range(0, firstNames.Count)] + secondNames[UnityEngine.Random.Range(0, secondNames.Count)] +UnityEngine.Random.Range(0, 1000).ToString("000");
			} while(string.IsNullOrEmpty(generatedName) || generatedName.Length > 24);

				
			return generatedName;
		}

    }

}
