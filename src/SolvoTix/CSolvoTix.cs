/*
 * Entry point of the framework's global helpers: the platform the game runs on, the Unix clock in
 * seconds, leaving the application and the store page of the game.
 */
using System;
using SolvoTix;
using UnityEngine;

public static class CSolvoTix
{
	#region Fields
	private static readonly CPlatform platform = new CPlatform();
	#endregion

	#region Properties
	/// <summary>The platform the game was built for.</summary>
	public static CPlatform Platform
	{
		get { return platform; }
	}

	/// <summary>Current Unix time in whole seconds (UTC).</summary>
	public static long UnixTimeNow64
	{
		get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
	}
	#endregion

	#region Public Methods
	/// <summary>Leaves the application.</summary>
	public static void ExitApp()
	{
		Application.Quit();
	}

	/// <summary>Store page of this application on Google Play.</summary>
	public static string GetGooglePlayURL()
	{
		return "https://play.google.com/store/apps/details?id=" + Application.identifier;
	}
	#endregion
}
