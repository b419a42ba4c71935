/*
 * Every frame, shows the one class object whose index matches Class (0 Medic, 1 Recon, 2 Eng, 3
 * Heavy, 4 Assault) and hides the other four. A change to Class therefore takes effect on the next
 * frame, and any other value hides all five.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSetup : MonoBehaviour {

	public int Class;

	public GameObject Medic;
	public GameObject Recon;
	public GameObject Eng;
	public GameObject Heavy;
	public GameObject Assault;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (Class == 0) 
		{
			Medic.SetActive (true);
		} 
		else 
		{
			Medic.SetActive (false);
		}

		if (Class == 1) 
		{
			Recon.SetActive (true);
		} 
		else 
		{
			Recon.SetActive (false);
		}

		if (Class == 2) 
		{
			Eng.SetActive (true);
		} 
		else 
		{
			Eng.SetActive (false);
		}

		if (Class == 3) 
		{
			Heavy.SetActive (true);
		} 
		else 
		{
			Heavy.SetActive (false);
		}

		if (Class == 4) 
		{
			Assault.SetActive (true);
		} 
		else 
		{
			Assault.SetActive (false);
		}
	}
}
