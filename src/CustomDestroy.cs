using UnityEngine;

public class CustomDestroy : MonoBehaviour {

	[SerializeField]
    private bool m_DetachChildren;
    [SerializeField]
    private float m_TimeOut = 1f;

	//When object awakes
	private void Awake()
	{
		//If the view is mine
		if (GetComponent<PhotonView>().isMine)
		{
			//After time, Invoke Destroy Function
			Invoke ("DestroyNow", m_TimeOut);
		}
	}

	//Function to destroy
	private void DestroyNow()
	{
		//If want a children to detach
		if (m_DetachChildren) {
			//Detach children
			transform.DetachChildren();
		}
			
		//Destroy networkly
		PhotonNetwork.Destroy (GetComponent<PhotonView>());
	}
}
