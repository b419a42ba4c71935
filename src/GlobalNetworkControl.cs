/*
 * Connects to Photon on start, joins the lobby and then a random room, and creates a room capped
 * at MaxPlayer if that join fails. Joining a room reveals the spawn UI. Spawn then
 * network-instantiates the chosen player prefab at SpawnPoint and hands it this scene's camera,
 * HUD elements, death screen and respawn point. OnGUI shows connection state, player count and
 * ping.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GlobalNetworkControl : MonoBehaviour {

	public byte MaxPlayer = 10;
	public string ServerName;
	bool spawned;
	public GameObject NetUI;
	public Dropdown PlayerSelection;

	public GameObject Player1;
	public GameObject Player2;
	public GameObject Player3;
	public GameObject Player4;

	public Transform SpawnPoint;

	public GameObject cam;
	public Camera Mcamera;

	public GameObject Crosshair;
	public Slider Health;
	public Text Ammo;
	public Text magazine;

	public GameObject DeathScreenUI;

	public AudioSource UIAud;

	public RawImage Primary;
	public RawImage Secondary;
	[HideInInspector]public GameObject OurPlayer;


	private void Start()
	{
		// The spawn UI stays hidden until OnJoinedRoom turns it on.
		NetUI.SetActive (false);

		ConnectToServer();
	}

	public void Spawn()
	{
		// Dropdown index 0 to 3 picks Player1 to Player4. PhotonNetwork.Instantiate loads the
		// prefab by name from a Resources folder.
		if (PlayerSelection.value == 0)
		{
			OurPlayer = PhotonNetwork.Instantiate (Player1.name, SpawnPoint.position, Quaternion.identity, 0);
		}
		if (PlayerSelection.value == 1) 
		{
			OurPlayer = PhotonNetwork.Instantiate (Player2.name, SpawnPoint.position, Quaternion.identity, 0);
		}

		if (PlayerSelection.value == 2)
		{
			OurPlayer = PhotonNetwork.Instantiate (Player3.name, SpawnPoint.position, Quaternion.identity, 0);
		}

		if (PlayerSelection.value == 3)
		{
			OurPlayer = PhotonNetwork.Instantiate (Player4.name, SpawnPoint.position, Quaternion.identity, 0);
		}



		// The scene references are set only on the instance returned here, so only the local
		// player's copy is wired to the camera and HUD.
		OurPlayer.GetComponent<GlobalVars> ().cam = cam;
		OurPlayer.GetComponent<GlobalVars> ().Mcamera = Mcamera;

		OurPlayer.GetComponent<Health> ().DeathScreenUI = DeathScreenUI;
		OurPlayer.GetComponent<Health> ().RespawnLocation = SpawnPoint;

		OurPlayer.GetComponent<UIControl>().Crosshair = Crosshair.transform;

		OurPlayer.GetComponent<UIControl>().Ammo = Ammo;
		OurPlayer.GetComponent<UIControl>().Magazine = magazine;
		OurPlayer.GetComponent<UIControl>().Health = Health;
		OurPlayer.GetComponent<UIControl>().AudioSFX = UIAud;

		cam.GetComponent<CameraRig> ().target = OurPlayer.transform;

		spawned = true;
		NetUI.SetActive (false);
	}

	void ConnectToServer() {
		print ("Connecting To Photon Server");
		// An existing connection is dropped first, so connecting always starts from a disconnected
		// state.
		if (PhotonNetwork.connectionState == ConnectionState.Connected) {
			PhotonNetwork.Disconnect ();
		}

		// Clients in the room follow the scene loaded by the master client.
		PhotonNetwork.automaticallySyncScene = true;
		PhotonNetwork.logLevel = PhotonLogLevel.Full;
		PhotonNetwork.ConnectUsingSettings (ServerName);

		PhotonNetwork.JoinLobby ();
	}

	void OnGUI()
	{
		//basic debugging
		if (PhotonNetwork.connectionState != ConnectionState.Connected) {
			GUI.color = Color.red;
		} 

		GUILayout.Label ("State: " + PhotonNetwork.connectionStateDetailed.ToString());
		GUI.color = Color.white;

		GUILayout.Label ("Total Player Count: " + PhotonNetwork.playerList.Length.ToString());
		GUILayout.Label ("Ping: " + PhotonNetwork.GetPing());
	}

	void OnJoinedLobby() {
		print ("Joined Lobby");

		PhotonNetwork.JoinRandomRoom();
	}

	void OnPhotonRandomJoinFailed() {
		print("Joining to random room has failed!, Creating new room...");
		RoomOptions roomOptions = new RoomOptions();
		roomOptions.MaxPlayers = MaxPlayer;
		// The integer Random.Range excludes its upper bound, so the suffix runs from 10 to 998,
		// giving for example SecuredRoom417.
		PhotonNetwork.CreateRoom("SecuredRoom" + Random.Range(10, 999), roomOptions, null);
	}

	void OnJoinedRoom() {

		print("Joined Room");

		NetUI.SetActive (true);

	

}
}
