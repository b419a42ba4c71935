// Stand-in for the SupportService plug-in assembly: SupportServices.Services, which AdsManager starts by reflection.
using UnityEngine;

namespace SupportServices {
	public class Services : MonoBehaviour {
		public void StartService(MonoBehaviour manager, string version) {
			Debug.Log("[SupportService] started for " + manager.GetType().Name + ", version " + version);
		}
	}
}
