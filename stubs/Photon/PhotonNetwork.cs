// Stand-in for Photon PUN classic (a game's server: not rebuilt). One local client; the rooms are kept in
// this process. Online, an operation answers on a later frame; in offline mode at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered }

public enum DisconnectCause { ExceptionOnConnect, DisconnectByServerTimeout }

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

public class PhotonPlayer
{
	public string NickName = "";
}

public class TypedLobby { }

public class RoomOptions
{
	public bool isOpen = true;
	public bool isVisible = true;
	public byte maxPlayers;
	public ExitGames.Client.Photon.Hashtable CustomRoomProperties;
	public string[] CustomRoomPropertiesForLobby;
}

public class Room
{
	public string Name;
	internal RoomOptions options;
	internal List<PhotonPlayer> players = new List<PhotonPlayer>();
	public int PlayerCount { get { return players.Count; } }
}

public static class PhotonNetwork
{

	static bool offline, connected, inLobby;
	public static Room room { get; private set; }
	static readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();
	static List<Action> answers = new List<Action>();
	static int lastViewID;
	internal static readonly List<PhotonView> views = new List<PhotonView>();
	public static readonly PhotonPlayer player = new PhotonPlayer();

	static PhotonNetwork()
	{
		Engine.beforeUpdate += () => { List<Action> due = answers; answers = new List<Action>(); foreach (Action a in due) a(); };
		Engine.resetters += () => { offline = connected = inLobby = false; room = null; rooms.Clear(); answers.Clear(); views.Clear(); player.NickName = ""; };
	}

	public static string playerName { get { return player.NickName; } set { player.NickName = value; } }
	public static int countOfPlayers { get { return rooms.Values.Sum(r => r.players.Count) + (connected && room == null ? 1 : 0); } }

	/// <summary>Setting it leaves any connection (and room); offline mode needs none.</summary>
	public static bool offlineMode
	{
		get { return offline; }
		set { if (value == offline) return; Leave(); connected = inLobby = false; answers.Clear(); offline = value; }
	}

	static void Answer(Action a) { if (offline) a(); else answers.Add(a); }
	static void Send(string message, params object[] args) { Engine.Broadcast(message, args); }

	/// <summary>Connects and joins the lobby, on a later frame.</summary>
	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (connected) { Debug.Log("ConnectUsingSettings() failed: already connected."); return false; }
		offline = false;
		connected = true;
		answers.Add(() => { inLobby = true; Send("OnJoinedLobby"); });
		return true;
	}

	public static bool Disconnect()
	{
		if (!connected && !offline) return false;
		bool wasOffline = offline;
		Leave();
		offline = connected = inLobby = false;
		answers.Clear();
		if (wasOffline) Send("OnDisconnectedFromPhoton");
		else answers.Add(() => Send("OnDisconnectedFromPhoton"));
		return true;
	}

	static bool InLobby(string operation)
	{
		if (offline ? room == null : inLobby) { inLobby = false; return true; }
		Debug.Log(operation + " failed: the client is not in the lobby.");
		return false;
	}

	static void Enter(Room r, bool created)
	{
		room = r;
		r.players.Add(player);
		if (created) Send("OnCreatedRoom");
		Send("OnJoinedRoom");
	}

	static Room NewRoom(string name, RoomOptions options)
	{
		Room r = new Room { Name = name, options = options ?? new RoomOptions() };
		if (!offline) rooms[name] = r;
		return r;
	}

	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (!InLobby("CreateRoom")) return false;
		Answer(() =>
		{
			if (!offline && rooms.ContainsKey(roomName)) { inLobby = true; Send("OnPhotonCreateRoomFailed"); }
			else Enter(NewRoom(roomName, roomOptions), true);
		});
		return true;
	}

	/// <summary>Fails (OnPhotonRandomJoinFailed) when no open room has space.</summary>
	public static bool JoinRandomRoom()
	{
		if (!InLobby("JoinRandomRoom")) return false;
		Answer(() =>
		{
			Room r = rooms.Values.FirstOrDefault(x => x.options.isOpen && x.options.isVisible && (x.options.maxPlayers == 0 || x.players.Count < x.options.maxPlayers));
			if (r == null) { inLobby = true; Send("OnPhotonRandomJoinFailed"); }
			else Enter(r, false);
		});
		return true;
	}

	public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (!InLobby("JoinOrCreateRoom")) return false;
		Answer(() =>
		{
			Room r;
			if (!offline && rooms.TryGetValue(roomName, out r)) Enter(r, false);
			else Enter(NewRoom(roomName, roomOptions), true);
		});
		return true;
	}

	/// <summary>Destroys the player's networked objects; online, back to the lobby on a later frame.</summary>
	public static bool LeaveRoom()
	{
		if (room == null) return false;
		Leave();
		Answer(() =>
		{
			Send("OnLeftRoom");
			if (!offline) { inLobby = true; Send("OnJoinedLobby"); }
		});
		return true;
	}

	static void Leave()
	{
		if (room == null) return;
		room.players.Remove(player);
		room = null;
		foreach (PhotonView v in views.Where(v => v && v.owner == player).ToList()) UnityEngine.Object.Destroy(v.gameObject);
	}

	/// <summary>Loads the prefab registered under that name; its views get new ids and the local owner before Awake.</summary>
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
	{
		GameObject prefab = Engine.Resource(prefabName);
		if (room == null || prefab == null) { Debug.Log("Instantiate of '" + prefabName + "' failed: no room or no such prefab."); return null; }
		return (GameObject)Engine.Clone(prefab, null, position, rotation, clone =>
		{
			foreach (PhotonView v in Engine.Tree(clone).SelectMany(g => g.components).OfType<PhotonView>())
			{
				v.viewID = 1000 + ++lastViewID;
				v.owner = player;
				views.Add(v);
			}
		});
	}
}

public class PhotonView : UnityEngine.MonoBehaviour
{
	public int viewID;
	public PhotonPlayer owner;
	public bool isMine { get { return owner == PhotonNetwork.player; } }

	public static PhotonView Find(int viewID) { return PhotonNetwork.views.FirstOrDefault(v => v && v.viewID == viewID); }

	/// <summary>Runs the [PunRPC] method on this object when the target player is in this process.</summary>
	public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters)
	{
		// A call aimed at any other PhotonPlayer is dropped here, while PUN delivers it to that
		// player's client.
		if (targetPlayer == PhotonNetwork.player) Run(methodName, parameters);
	}
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		// Here Others and OthersBuffered reach nobody, and nothing is kept for players who join
		// later. PUN sends those calls to the other clients and keeps buffered calls in the room.
		// All, AllBuffered and MasterClient run the [PunRPC] method on this object at once,
		// MasterClient without any check of which client is master.
		if (target != PhotonTargets.Others && target != PhotonTargets.OthersBuffered) Run(methodName, parameters);
	}
	void Run(string methodName, object[] parameters)
	{
		foreach (UnityEngine.MonoBehaviour b in gameObject.components.OfType<UnityEngine.MonoBehaviour>().ToList())
		{
			MethodInfo m = Engine.Method(b.GetType(), methodName, parameters.Length);
			if (m != null && m.IsDefined(typeof(PunRPC), false)) m.Invoke(b, parameters);
		}
	}
}

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}

namespace ExitGames.Client.Photon
{
	public class Hashtable : Dictionary<object, object> { }
}
