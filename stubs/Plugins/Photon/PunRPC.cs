// Stand-in for Photon PUN (classic): the attribute that marks a method as callable by PhotonView.RPC.
using System;

/// <summary>
/// Marks a method that PhotonView.RPC may call by name.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}
