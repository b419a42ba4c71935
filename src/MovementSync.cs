using UnityEngine;

public class MovementSync : Photon.MonoBehaviour {

	private Rigidbody rigid;

	//Values that are send
	private Vector3 correctPlayerPos;
	private Quaternion correctPlayerRot;
	private Vector3 currentVelocity;
	private float updateTime;
	private Vector3 currentlocalposition;
	private Quaternion currentlocalrotation;

	void Awake()
	{
		rigid = GetComponent<Rigidbody> ();
	}


	void Start () {
		// These rates are global for every PhotonView, not just this object.
		PhotonNetwork.sendRate = 60;
		PhotonNetwork.sendRateOnSerialize = 60;

	}

	public void FixedUpdate()
	{
			
		//Only copies owned by other clients are corrected
		if (!photonView.isMine)
		{
			//Predict the position from the last synced position and velocity
			Vector3 syncPosition = correctPlayerPos + currentVelocity * (Time.time - updateTime);

			//If Distance is small, smooth towards it
			if (Vector3.Distance (transform.position, correctPlayerPos) < 15) {
				// At a 0.02 s step the factor is 0.1, closing a tenth of the gap each step.
				transform.position = Vector3.Lerp (transform.position, syncPosition, Time.deltaTime * 5);
				transform.rotation = Quaternion.Lerp (transform.rotation, correctPlayerRot, Time.deltaTime * 5);

			//If Distance is too much, TP
			} else {
				transform.position = correctPlayerPos;
				transform.rotation = correctPlayerRot;
			}
		}
	}

	//Sends and receives the position
	private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		//We're the one sending the position
		if (stream.isWriting)
		{
			// Write order must match the read order below, or the casts fail.
			stream.SendNext(transform.position);
			stream.SendNext(transform.rotation);

			stream.SendNext (rigid.velocity);
		}

		//We're receiving the position
		else
		{
			correctPlayerPos = (Vector3)stream.ReceiveNext();
			correctPlayerRot = (Quaternion)stream.ReceiveNext ();

			currentVelocity = (Vector3)stream.ReceiveNext ();
			// Timestamp of this packet, used for the extrapolation time.
			updateTime = Time.time;
		}
	}
}
