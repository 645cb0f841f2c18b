// Stand-in for UberLogger's UberDebug: channel logging, forwarded to the engine's Debug log.
using UnityEngine;

/// <summary>
/// Logs on a named channel; the message goes to <see cref="Debug.Log(object)"/> with the channel in front.
/// </summary>
public static class UberDebug
{
	public static void LogChannel(string pChannel, string pMessage, params object[] pParameters)
	{
		string tmpMessage = pParameters != null && pParameters.Length > 0 ? string.Format(pMessage, pParameters) : pMessage;
		Debug.Log("[" + pChannel + "] " + tmpMessage);
	}
}
