// Stand-in for Amplify Color's camera effect: colour grading has no picture here, so the component is only its enabled state.
using UnityEngine;

public class AmplifyColorEffect : MonoBehaviour { }
