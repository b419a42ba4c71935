using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This script is to control the C4 bomb mission
/// </summary>
public class C4Explosive : MonoBehaviour
{

    /// <summary>
    /// The time left to explode the bomb
    /// </summary>
    public float explodeTime = 180.0f;

    /// <summary>
    /// The time to be spent to defuse the bomb
    /// </summary>
    public float defusalTime = 10;

    /// <summary>
    /// The remaing time textbox
    /// </summary>
    public Text remaingTime;

    /// <summary>
    /// Reference to the explosion game object
    /// </summary>
    public GameObject Explosion;

    /// <summary>
    /// Reference to the bomb model
    /// </summary>
    public GameObject bombModel;

    bool isDefused;

    AudioSource audioSource;
    private float elapsedTime;
    private float startingTime;
    private bool isDetonated;
    private Vector3 lookAtPosition;

    // Use this for initialization
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        startingTime = Time.time;
        // OnTriggerExit replaces this IEnumerator with a fresh one, so a defuse restarted after
        // leaving starts over.
        defuseCoroutine = Defuse();
    }

    // Update is called once per frame
    void LateUpdate()
    {
        elapsedTime = Time.time - startingTime;
        // The bomb detonates only once, and only if it was never defused, after explodeTime
        // seconds of scaled time.
        if (!isDefused && elapsedTime > explodeTime && !isDetonated)
        {
            Detonate();
            isDetonated = true;

        }

        if (remaingTime)
        {

            lookAtPosition = GameController.Instance.divisionCamera.transform.position;
            // The look-at target is the camera position mirrored in z, so that LookAt turns the
            // text to face the camera rather than away from it.
            lookAtPosition = new Vector3(lookAtPosition.x, lookAtPosition.y, -lookAtPosition.z);
            remaingTime.gameObject.transform.LookAt(lookAtPosition);
        }
    }

    private IEnumerator defuseCoroutine;

    /// <summary>
    /// Defuse the bomb.
    /// This should be called when the player is near the bomb and have pressed defuse button
    /// </summary>
    IEnumerator Defuse()
    {
        if (!isDetonated && !isDefused)
        {
            AnimStart();
            remaingTime.color = Color.green;
            // This counts down in whole seconds, so a fractional defusalTime ends just below 0.
            while (defusalTime > 0)
            {
                remaingTime.text = defusalTime.ToString();
                yield return new WaitForSeconds(1f);
                defusalTime -= 1;
            }
            if (defusalTime <= 0)
            {

                DefuseComplete();
            }
            yield return new WaitForSeconds(3f);
            GameController.Instance.mainController.GetComponent<Animator>().ResetTrigger("defuseBombExit");
        }
    }

    void AnimStart()
    {
        GameController.Instance.mainController.GetComponent<Animator>().SetTrigger("defuseBombStart");
    }

    void AnimEnd()
    {
        GameController.Instance.mainController.GetComponent<Animator>().SetTrigger("defuseBombExit");
    }

    void DefuseComplete()
    {
        AnimEnd();
        isDefused = true;
        remaingTime.color = Color.yellow;
        remaingTime.text = "Defused";
        if (GameController.Instance)
        {
            GameController.Instance.currentLevel.UpdateBombDefuseCount();
        }
        GetComponent<bl_MiniMapItem>().DestroyItem(false);
    }

    private void OnTriggerEnter(Collider col)
    {

        if (col.tag == "Player" && !isDefused)
        {
            StartCoroutine(defuseCoroutine);
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player" && !isDefused)
        {
            // Leaving the trigger resets the defuse time to 10 s regardless of the value set in
            // the inspector.
            defusalTime = 10;
            StopCoroutine(defuseCoroutine);
            defuseCoroutine = Defuse();
            remaingTime.text = "Defuse";
            remaingTime.color = Color.red;
            AnimEnd();
        }
    }

    /// <summary>
    /// Explodes the bomb
    /// </summary>
    void Detonate()
    {
        StopCoroutine(defuseCoroutine);
        remaingTime.gameObject.SetActive(false);
        audioSource.Stop();
        Explosion.SetActive(true);
        bombModel.SetActive(false);
        GetComponent<Collider>().enabled = false;
    }
}
