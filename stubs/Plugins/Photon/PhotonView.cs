// Stand-in for Photon PUN's PhotonView, Photon.MonoBehaviour, PunRPC, PhotonStream and PhotonMessageInfo: RPCs run on the local copy only, since the room holds no one else.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.AttributeUsage(System.AttributeTargets.Method)]
public class PunRPC : System.Attribute { }

public struct PhotonMessageInfo
{
	public readonly PhotonPlayer sender;
	public readonly double timestamp;
	public readonly PhotonView photonView;
	public PhotonMessageInfo(PhotonPlayer player, double timestamp, PhotonView view) { sender = player; this.timestamp = timestamp; photonView = view; }
}

public class PhotonStream
{
	readonly List<object> data;
	int readIndex;
	public bool isWriting { get; private set; }
	public bool isReading { get { return !isWriting; } }

	public PhotonStream(bool write, object[] incomingData)
	{
		isWriting = write;
		data = incomingData == null ? new List<object>() : new List<object>(incomingData);
	}

	public void SendNext(object obj)
	{
		if (!isWriting) { Debug.LogError("Error: you cannot write/send to this stream as it is reading."); return; }
		data.Add(obj);
	}

	public object ReceiveNext()
	{
		if (isWriting) { Debug.LogError("Error: you cannot read this stream as it is writing."); return null; }
		return data[readIndex++];
	}
}

public class PhotonView : MonoBehaviour
{
	public int viewID;
	public int ownerId;
	public ViewSynchronization synchronization;
	public List<Component> ObservedComponents = new List<Component>();

	// Scene views belong to the master client, and the only player is master client.
	public bool isMine { get { return ownerId == PhotonNetwork.player.ID || PhotonNetwork.isMasterClient; } }

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		// The buffered targets store nothing for players who join later, unlike PUN, which keeps
		// buffered calls on the server.
		if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered) return;
		parameters = parameters ?? new object[0];
		// The timestamp here is the local game time, whereas PUN stamps each message with the
		// shared server time.
		PhotonMessageInfo info = new PhotonMessageInfo(PhotonNetwork.player, Time.time, this);
		bool found = false;
		foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
			for (System.Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != methodName || !m.IsDefined(typeof(PunRPC), true)) continue;
					object[] args = Match(m.GetParameters(), parameters, info);
					if (args == null) continue;
					found = true;
					PhotonNetwork.Invoke(m, mb, args);
				}
		if (!found) Debug.LogError("PhotonView with ID " + viewID + " has no method \"" + methodName + "\" marked with [PunRPC] that takes " + parameters.Length + " argument(s).");
	}

	// The arguments if they fit the method's parameters, with the message info appended when it asks for one; null if they do not fit.
	static object[] Match(ParameterInfo[] ps, object[] given, PhotonMessageInfo info)
	{
		bool wantsInfo = ps.Length == given.Length + 1 && ps[ps.Length - 1].ParameterType == typeof(PhotonMessageInfo);
		if (ps.Length != given.Length && !wantsInfo) return null;
		for (int i = 0; i < given.Length; i++)
		{
			System.Type p = ps[i].ParameterType;
			if (given[i] == null ? p.IsValueType : !p.IsInstanceOfType(given[i])) return null;
		}
		if (!wantsInfo) return given;
		object[] args = new object[ps.Length];
		given.CopyTo(args, 0);
		args[given.Length] = info;
		return args;
	}
}

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}
