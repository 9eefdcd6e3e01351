// Stand-in for the Unity engine: legacy networking with one peer. RPCs run here when their mode
// reaches this peer (All, Server on the server, this player); Others reaches no one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum RPCMode { Server, Others, All, OthersBuffered, AllBuffered }
	public enum NetworkPeerType { Disconnected, Server, Client, Connecting }
	public enum NetworkConnectionError { NoError }
	public enum NetworkDisconnection { LostConnection, Disconnected }
	public enum NetworkStateSynchronization { Off, ReliableDeltaCompressed, Unreliable }

	public partial struct NetworkPlayer
	{
		internal int index;
		public static bool operator ==(NetworkPlayer a, NetworkPlayer b) => a.index == b.index;
		public static bool operator !=(NetworkPlayer a, NetworkPlayer b) => a.index != b.index;
		public override bool Equals(object o) => o is NetworkPlayer p && p == this;
		public override int GetHashCode() => index;
		public override string ToString() => "" + index;
	}

	public partial struct NetworkViewID
	{
		internal int id;
		internal NetworkPlayer owner;
		public bool isMine => owner == Network.player;
		public static NetworkViewID unassigned => default(NetworkViewID);
		public static bool operator ==(NetworkViewID a, NetworkViewID b) => a.id == b.id;
		public static bool operator !=(NetworkViewID a, NetworkViewID b) => a.id != b.id;
		public override bool Equals(object o) => o is NetworkViewID v && v == this;
		public override int GetHashCode() => id;
		public override string ToString() => "ViewID " + id;
	}

	public partial struct NetworkMessageInfo
	{
		public NetworkPlayer sender;
		public double timestamp;
		public NetworkView networkView;
	}

	public partial class NetworkView : Behaviour
	{
		[NonSerialized] NetworkViewID id;
		public NetworkStateSynchronization stateSynchronization;
		public Component observed;
		public NetworkViewID viewID { get { if (id.id == 0) id = Network.AllocateViewID(new NetworkPlayer()); return id; } set => id = value; }
		public bool isMine => viewID.isMine;
		public NetworkPlayer owner => viewID.owner;

		public void RPC(string name, RPCMode mode, params object[] args)
		{
			if (mode == RPCMode.AllBuffered || mode == RPCMode.OthersBuffered) Network.buffered.Add((viewID, Network.player, name));
			if (mode == RPCMode.All || mode == RPCMode.AllBuffered || (mode == RPCMode.Server && Network.isServer)) Network.Dispatch(this, name, args);
			if (mode == RPCMode.Server && Network.isClient) Network.SentToServer.Add(name);
		}
		/// <summary>
		/// Only a target equal to this peer's own player runs the method, by direct dispatch. Any
		/// other target does nothing, whereas Unity sends the call over the connection to that
		/// player.
		/// </summary>
		public void RPC(string name, NetworkPlayer target, params object[] args)
		{
			if (target == Network.player) Network.Dispatch(this, name, args);
		}
	}

	public static partial class Network
	{
		static NetworkPeerType peer;
		static int nextViewID;
		internal static List<(NetworkViewID view, NetworkPlayer sender, string name)> buffered = new List<(NetworkViewID, NetworkPlayer, string)>();
		public static int minimumAllocatableViewIDs { get; set; }
		public static bool isServer => peer == NetworkPeerType.Server;
		public static bool isClient => peer == NetworkPeerType.Client;
		public static NetworkPeerType peerType => peer;
		public static NetworkPlayer player => new NetworkPlayer { index = isClient ? 1 : 0 };
		public static double time => Time.realtimeSinceStartup;
		/// <summary>Host side: the RPCs kept for players who join later.</summary>
		public static int BufferedCount => buffered.Count;

		internal static void Reset() { peer = NetworkPeerType.Disconnected; nextViewID = 0; buffered.Clear(); ResetPlayers(); }

		/// <summary>Host side: make this peer the server (true) or a client of another server (false), without messages.</summary>
		public static void SetPeer(bool server) { peer = server ? NetworkPeerType.Server : NetworkPeerType.Client; }

		internal static NetworkViewID AllocateViewID(NetworkPlayer owner) => new NetworkViewID { id = ++nextViewID, owner = owner };
		public static NetworkViewID AllocateViewID() => AllocateViewID(player);

		/// <summary>
		/// The connection count, port and NAT flag are ignored and no socket is opened, unlike
		/// Unity, which starts listening on the port. Here the peer type just becomes Server and
		/// OnServerInitialized is broadcast at once.
		/// </summary>
		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			peer = NetworkPeerType.Server;
			Engine.Broadcast("OnServerInitialized");
			return NetworkConnectionError.NoError;
		}
		public static NetworkConnectionError InitializeServer(int connections, int listenPort) => InitializeServer(connections, listenPort, false);

		public static void Disconnect()
		{
			if (peer == NetworkPeerType.Disconnected) return;
			peer = NetworkPeerType.Disconnected;
			buffered.Clear();
			Engine.Broadcast("OnDisconnectedFromServer", NetworkDisconnection.Disconnected, true);
		}

		/// <summary>
		/// The group is ignored and the copy exists only on this peer, whereas Unity also creates
		/// it on the other connected peers. Every NetworkView in the copy and its children gets a
		/// fresh ID owned by this player.
		/// </summary>
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			Object copy = Object.Instantiate(prefab, position, rotation);
			GameObject go = copy as GameObject ?? (copy as Component)?.gameObject;
			if (go != null) {
				foreach (NetworkView v in go.GetComponentsInChildrenAll<NetworkView>()) v.viewID = AllocateViewID(player);
			}
			return copy;
		}

		/// <summary>
		/// Destroys the object on this peer only; Unity's Network.Destroy also removes it on the
		/// other peers.
		/// </summary>
		public static void Destroy(GameObject go) => Object.Destroy(go);
		public static void Destroy(NetworkViewID id)
		{
			foreach (GameObject go in Engine.SceneObjects()) if (go.GetComponent<NetworkView>() is NetworkView v && v.viewID == id) Object.Destroy(go);
		}
		public static void DestroyPlayerObjects(NetworkPlayer p)
		{
			foreach (GameObject go in Engine.SceneObjects()) if (go.GetComponent<NetworkView>() is NetworkView v && v.viewID.id != 0 && v.viewID.owner == p && go.transform.parent == null) Object.Destroy(go);
		}
		public static void RemoveRPCs(NetworkPlayer p) => buffered.RemoveAll(b => b.sender == p);
		public static void RemoveRPCs(NetworkViewID id) => buffered.RemoveAll(b => b.view == id);

		internal static void Dispatch(NetworkView view, string name, object[] args)
		{
			bool found = false;
			foreach (Component c in view.gameObject.components.ToList()) {
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				MethodInfo m = FindRPC(mb.GetType(), name);
				if (m == null) continue;
				found = true;
				ParameterInfo[] ps = m.GetParameters();
				object[] a = new object[ps.Length];
				for (int i = 0; i < ps.Length; i++) {
					if (i < args.Length) a[i] = args[i];
					else if (ps[i].ParameterType == typeof(NetworkMessageInfo)) a[i] = new NetworkMessageInfo { sender = player, networkView = view };
				}
				try {
					object r = m.Invoke(mb, a);
					if (r is System.Collections.IEnumerator e) mb.StartCoroutine(e);
				} catch (TargetInvocationException e) {
					Engine.Error(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in RPC " + mb.GetType().Name + "." + name + "\n" + e.InnerException.StackTrace);
				} catch (ArgumentException e) {
					Engine.Error("RPC " + name + " on " + view.gameObject.name + " got arguments that don't fit: " + e.Message);
				}
			}
			if (!found) Engine.Error("RPC call failed because the function '" + name + "' does not exist in any script attached to'" + view.gameObject.name + "'");
		}

		static MethodInfo FindRPC(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.IsDefined(typeof(RPC), true));
				if (m != null) return m;
			}
			return null;
		}
	}

	public partial class GameObject
	{
		internal List<T> GetComponentsInChildrenAll<T>()
		{
			List<T> list = new List<T>(GetComponents<T>());
			foreach (Transform child in transform.children) list.AddRange(child.gameObject.GetComponentsInChildrenAll<T>());
			return list;
		}
	}
}
