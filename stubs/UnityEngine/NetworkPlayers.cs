// Stand-in for the Unity engine: the remote players that a server lists in Network.connections, which
// the host lets join and leave, and the RPCs that a client sends to the server. No transport carries anything.
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class Network
	{
		static readonly List<NetworkPlayer> remote = new List<NetworkPlayer>();
		public static NetworkPlayer[] connections => remote.ToArray();
		/// <summary>Host side: the names of the RPCs this client sent to the server, in order.</summary>
		public static readonly List<string> SentToServer = new List<string>();

		static void ResetPlayers() { remote.Clear(); SentToServer.Clear(); }

		/// <summary>Host side: a remote player joins this server; OnPlayerConnected is sent.</summary>
		public static NetworkPlayer Join()
		{
			NetworkPlayer p = new NetworkPlayer { index = remote.Count + 1 };
			remote.Add(p);
			Engine.Broadcast("OnPlayerConnected", p, true);
			return p;
		}

		/// <summary>Host side: the last remote player leaves this server; OnPlayerDisconnected is sent.</summary>
		public static NetworkPlayer Leave()
		{
			NetworkPlayer p = remote[remote.Count - 1];
			remote.Remove(p);
			Engine.Broadcast("OnPlayerDisconnected", p, true);
			return p;
		}
	}
}
