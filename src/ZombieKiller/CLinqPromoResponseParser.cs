/*
 * Turns the promo server's XML into a CPromoManager.Response. The expected shape is a root xml
 * element holding a list of app elements, plus a settings child. A missing root or list, any app
 * without a bundleid, or any exception yields null for the whole response. An empty list yields a
 * response with no apps. Child values are trimmed, and a missing or empty child reads as the given
 * default.
 */
using System;
using System.Xml.Linq;
using SolvoTix;

namespace ZombieKiller
{
	public class CLinqPromoResponseParser : CPromoManager.Response.Parser
	{
		/* PUBLIC */


		/* PROTECTED */


		/* PRIVATE */


		/* DEBUG */


		/* extra class */


		/* SET, GET */


		/* CONSTRUCTOR */
		public CLinqPromoResponseParser()
		{
		}

		/* PUBLIC */
		public CPromoManager.Response ParseResponse( string response )
		{
			try
			{
				if( string.IsNullOrEmpty( response ) )
				{
					return null;
				}

				CPromoManager.Response res = new CPromoManager.Response();
				XDocument doc = XDocument.Parse( response );
				XElement xel = doc.Element( "xml" );
				if( null == xel )
				{
					return null;
				}

				XElement xelList = xel.Element( "list" );
				if( null == xelList )
				{
					return null;
				}

				var allAppXels = xelList.Elements( "app" );
				if( null == allAppXels )
				{
					return null;
				}

				foreach( XElement xelApp in allAppXels )
				{
					string name = XElementChildStringValue( xelApp, "name", string.Empty );
					string bundleId = XElementChildStringValue( xelApp, "bundleid", string.Empty );
					string url = XElementChildStringValue( xelApp, "url", string.Empty );
					string urlMoreGames = XElementChildStringValue( xelApp, "urlMoreGames", string.Empty );
					string imageUrl = XElementChildStringValue( xelApp, "image", string.Empty );
					// One app without a bundle id discards the entire response, not only that
					// entry.
					if( string.IsNullOrEmpty( bundleId ) )
					{
						return null;
					}

					res.appInfos.Add( new CPromoManager.Response.AppInfo( name, bundleId, url, urlMoreGames, imageUrl ) );
				}

				// Settings are read from the root element, beside the list, not inside it.
				res.settingsJson = XElementChildStringValue( xel, "settings", string.Empty );
				return res;
			}
			catch( Exception )
			{
				// XDocument.Parse throws on malformed text; that, like any other failure, ends as
				// null.
				return null;
			}
		}


		/* PROTECTED */


		/* PRIVATE */
		private string XElementChildStringValue( XElement xel, string childName, string def )
		{
			XElement xelChild = xel.Element( childName );
			if( null == xelChild )
			{
				return def;
			}

			if( string.IsNullOrEmpty( xelChild.Value ) )
			{
				return def;
			}

			// Surrounding whitespace is dropped, so " abc " becomes "abc".
			return xelChild.Value.Trim();
		}
	}
}
