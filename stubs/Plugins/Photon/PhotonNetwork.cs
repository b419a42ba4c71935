// Stand-in for Photon PUN's PhotonNetwork and its room types: offline, one local player who is master client; callbacks go at once to every active MonoBehaviour.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public enum ClientState { PeerCreated, ConnectedToMaster, JoinedLobby, Joined, Disconnected }

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered }

public class PhotonPlayer
{
	public readonly int ID;
	public PhotonPlayer(int id) { ID = id; }
}

public class RoomOptions { public byte MaxPlayers; }

public class TypedLobby { }

public class Room
{
	public string Name;
	public int MaxPlayers;
}

public static class PhotonNetwork
{
	public static readonly PhotonPlayer player = new PhotonPlayer(1);
	public static bool automaticallySyncScene;
	public static PhotonLogLevel logLevel;
	public static int sendRate = 20;
	public static int sendRateOnSerialize = 10;
	public static ConnectionState connectionState { get; private set; }
	public static ClientState connectionStateDetailed { get; private set; }
	public static bool insideLobby { get; private set; }
	public static Room room { get; private set; }
	public static bool inRoom { get { return room != null; } }
	public static bool isMasterClient { get { return true; } }
	public static PhotonPlayer[] playerList { get { return inRoom ? new[] { player } : new PhotonPlayer[0]; } }

	static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	static int lastViewId;
	static float serializeClock;

	// The offline peer has no server, so there is no round trip to measure.
	public static int GetPing() { return 0; }

	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (connectionState != ConnectionState.Disconnected) { Debug.LogWarning("ConnectUsingSettings() failed: already connected."); return false; }
		connectionState = ConnectionState.Connected;
		connectionStateDetailed = ClientState.ConnectedToMaster;
		Callback("OnConnectedToMaster");
		return true;
	}

	public static void Disconnect()
	{
		if (connectionState == ConnectionState.Disconnected) return;
		room = null;
		insideLobby = false;
		connectionState = ConnectionState.Disconnected;
		connectionStateDetailed = ClientState.Disconnected;
		Callback("OnDisconnectedFromPhoton");
	}

	public static bool JoinLobby()
	{
		if (connectionState != ConnectionState.Connected || inRoom || insideLobby) { Debug.LogError("JoinLobby() failed: not connected to the master server, or already in a lobby or room."); return false; }
		insideLobby = true;
		connectionStateDetailed = ClientState.JoinedLobby;
		Callback("OnJoinedLobby");
		return true;
	}

	// The only client opens no rooms of its own before this, so no random room is ever found.
	public static bool JoinRandomRoom()
	{
		if (connectionState != ConnectionState.Connected || inRoom) { Debug.LogError("JoinRandomRoom() failed: not connected to the master server, or already in a room."); return false; }
		Callback("OnPhotonRandomJoinFailed", new object[] { new object[] { (short)32760, "No match found" } });
		return true;
	}

	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (connectionState != ConnectionState.Connected || inRoom) { Debug.LogError("CreateRoom() failed: not connected to the master server, or already in a room."); return false; }
		room = new Room { Name = roomName ?? System.Guid.NewGuid().ToString(), MaxPlayers = roomOptions == null ? 0 : roomOptions.MaxPlayers };
		insideLobby = false;
		connectionStateDetailed = ClientState.Joined;
		Engine.FrameUpdate -= Serialize;
		Engine.FrameUpdate += Serialize;
		Callback("OnCreatedRoom");
		Callback("OnJoinedRoom");
		return true;
	}

	// Stand-in only: PUN loads network prefabs from Resources; here the scene builder registers them by name.
	public static void RegisterPrefab(string name, GameObject prefab) { prefabs[name] = prefab; }

	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
	{
		GameObject prefab;
		if (!prefabs.TryGetValue(prefabName, out prefab) || !prefab) { Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". No prefab is registered under that name."); return null; }
		// The views get their ids and owner on the prefab before the copy, so the copy's Awake already sees them.
		PhotonView[] views = prefab.GetComponentsInChildren<PhotonView>(true);
		int[] old = new int[views.Length * 2];
		for (int i = 0; i < views.Length; i++)
		{
			old[2 * i] = views[i].viewID; old[2 * i + 1] = views[i].ownerId;
			views[i].viewID = player.ID * 1000 + ++lastViewId;
			views[i].ownerId = player.ID;
		}
		GameObject go = Object.Instantiate(prefab, position, rotation) as GameObject;
		for (int i = 0; i < views.Length; i++) { views[i].viewID = old[2 * i]; views[i].ownerId = old[2 * i + 1]; }
		return go;
	}

	public static void Destroy(PhotonView targetView)
	{
		if (targetView) Object.Destroy(targetView.gameObject);
	}

	// Runs each frame in a room: at the serialization rate, each of our synchronized views hands a writing stream to its observed scripts.
	static void Serialize(float dt)
	{
		if (!inRoom) return;
		float interval = 1f / Mathf.Max(1, sendRateOnSerialize);
		serializeClock += Engine.FrameTime;
		if (serializeClock < interval) return;
		serializeClock = serializeClock - interval < interval ? serializeClock - interval : 0f;
		foreach (GameObject root in new List<GameObject>(Engine.RootObjects))
		{
			if (!root) continue;
			foreach (PhotonView view in root.GetComponentsInChildren<PhotonView>())
			{
				if (!view || !view.isMine || view.synchronization == ViewSynchronization.Off) continue;
				PhotonStream stream = new PhotonStream(true, null);
				PhotonMessageInfo info = new PhotonMessageInfo(player, Time.time, view);
				foreach (Component observed in view.ObservedComponents)
					if (observed) Call(observed, "OnPhotonSerializeView", new object[] { stream, info });
			}
		}
	}

	static void Callback(string name, object[] args = null)
	{
		args = args ?? new object[0];
		var targets = new List<UnityEngine.MonoBehaviour>();
		foreach (GameObject root in new List<GameObject>(Engine.RootObjects))
			if (root) targets.AddRange(root.GetComponentsInChildren<UnityEngine.MonoBehaviour>());
		foreach (UnityEngine.MonoBehaviour mb in targets)
			if (mb && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, name, args);
	}

	// Calls the named method (any visibility) taking either no parameters or exactly these arguments; an exception is logged and the caller goes on.
	internal static bool Call(object target, string name, object[] args)
	{
		for (System.Type t = target.GetType(); t != null && t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (m.Name != name) continue;
				int n = m.GetParameters().Length;
				if (n != 0 && n != args.Length) continue;
				Invoke(m, target, n == 0 ? null : args);
				return true;
			}
		return false;
	}

	internal static void Invoke(MethodInfo m, object target, object[] args)
	{
		try { m.Invoke(target, args); }
		catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
	}
}
