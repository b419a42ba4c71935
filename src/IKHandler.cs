/*
 * Steers the Animator's head look-at and right-hand IK while IsIKActive is set; OnActiveIK toggles
 * it, reachable through the static instance.
 */
using UnityEngine;

public class IKHandler : MonoBehaviour
{
    public static IKHandler SharedInstance;
    public bool IsIKActive;
    public Transform headTarget;
    public Transform handTarget;
    Animator anim;


    // Use this for initialization
    void Start()
    {
        // Only the first instance to start claims SharedInstance; later ones leave it.
        if( SharedInstance == null )
        {
            SharedInstance = this;
        }


        anim = GetComponent<Animator>();
    }

    void OnAnimatorIK()
    {
        if (IsIKActive)
        {
            Vector3 handPosition = anim.GetIKPosition(AvatarIKGoal.RightHand);

            // Keeps the animated hand's x and z, taking only the height from handTarget.
            handPosition.y = handTarget.position.y;

            anim.SetLookAtWeight(1);

            anim.SetLookAtPosition(headTarget.position);

            anim.SetIKPositionWeight(AvatarIKGoal.RightHand, 1);

            anim.SetIKPosition(AvatarIKGoal.RightHand, handPosition);
        }
    }

    public void OnActiveIK(bool isActive)
    {
        anim.applyRootMotion = isActive;
        Debug.Log("Active...");
        IsIKActive = isActive;
    }


}
