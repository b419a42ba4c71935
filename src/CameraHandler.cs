/*
 * Moves this object's local Y up and down on a sine wave while bobbing is on and either movement
 * axis is nonzero, and holds it at midPoint otherwise. Start registers the component on
 * GameController.Instance so other code can reach it.
 */
using UnityEngine;

public class CameraHandler : MonoBehaviour {

    [Header("....Head Bobbing.....")]
    public bool isBobbing;

    [Range(0f, 1f)]
    public float midPoint;

    /// <summary>
    /// Sine sample for the current frame; zero means no vertical offset is applied.
    /// </summary>
    private float waveSlice;
    /// <summary>
    /// Phase in radians, advanced once per frame by bobbingSpeed and kept within one period.
    /// </summary>
    private float timer;
    private float translateChange;
    private float totalAxes;

    [Range (0f, 1f)]
    public float bobbingSpeed = 0.18f;

    [Range(0f, 1f)]
    public float bobbingAmount = 0.2f;

    [Range(0f, 1f)]
    [SerializeField]
    private float horizontal;

    [Range(0f, 1f)]
    [SerializeField]
    private float vertical;

    private Vector3 tempPos;

    void Start () {
        GameController.Instance.cameraHandler = this;
    }
	
	// Update is called once per frame
	void Update () {
		
        if(isBobbing)
        {
            waveSlice = 0f;

            // With both axes at zero the phase resets, so the next movement starts the wave from
            // sin(0) = 0 rather than mid-cycle.
            if(Mathf.Abs(horizontal) == 0f && Mathf.Abs(vertical) == 0f)
            {
                timer = 0.0f;
            }

            else
            {
                waveSlice = Mathf.Sin(timer);
                timer = timer + bobbingSpeed;
                // One period is subtracted on overflow, e.g. timer 6.40 becomes 6.40 - 6.283 =
                // 0.117.
                if (timer > Mathf.PI * 2)
                {
                    timer = timer - (Mathf.PI * 2);
                }
            }

            if(waveSlice != 0f)
            {
                translateChange = waveSlice * bobbingAmount;
                // The amplitude scales with combined input, capped at 1: axes 0.3 and 0.5 give
                // 0.8, so waveSlice 0.5 with bobbingAmount 0.2 puts Y at midPoint + 0.08.
                totalAxes = Mathf.Abs(horizontal) + Mathf.Abs(vertical);
                totalAxes = Mathf.Clamp(totalAxes, 0f, 1f);
                translateChange = totalAxes * translateChange;
                tempPos.y = midPoint + translateChange;
            }

            else
            {
                tempPos.y = midPoint;
            }

            // Only Y is replaced; X and Z keep their current local values.
            transform.localPosition = new Vector3(transform.localPosition.x, tempPos.y, transform.localPosition.z);
        }
	}
}
