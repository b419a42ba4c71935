/*
 * Flies a helicopter in two legs and then hands over to the jump. Fly starts Controller, a state
 * machine that runs one step per frame by restarting itself after each yield, until currentState
 * reaches Jump. From Idle it waits, climbs straight up halfway to the target height, then turns
 * and moves to targetPostion. There it fades the screen, snaps its rotation, tells
 * SkyDiver.Instance it is ready for the jump and stops the rotors. Rotors and doors run in their
 * own self-restarting coroutines; doors use either an Animator bool or a hand-driven lerp between
 * per-door Euler angles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SkyDiver
{
    public class SkyDiverHelicopter : MonoBehaviour
    {
        /// <summary>
        /// Controller resumes from this state when Fly is called; reaching Jump ends its loop.
        /// </summary>
        public States currentState;
        [HideInInspector]
        public Vector3 cameraPosition;
        public Transform targetPostion;
        public Transform playerHoldingPoint;
        public Transform ladder;
        /// <summary>
        /// Each wing spins about its own rotation vector, applied as degrees per second.
        /// </summary>
        public List<Wings> wings;

        /// <summary>
        /// Halfway point in height between the start and the target, set once in Idle and used as
        /// the end of the Fly leg.
        /// </summary>
        private Vector3 upPosition;
        /// <summary>
        /// Facing towards the target, captured when the Fly leg ends so the Target leg turns toward
        /// a fixed direction.
        /// </summary>
        private Quaternion lookRotation;
        private float currentSpeed;
        private bool isWingsRotate;

        [Header("Door")]
        public bool isDoorAnimator;
        public List<Door> doors;
        public Animator doorAnimator;
        private bool isDone;
        private bool isOpen;
        /// <summary>
        /// Shared by all doors and reset to 0 on each manual OpenDoor call; it is divided by 20 to
        /// give the lerp factor, which Lerp clamps at 1.
        /// </summary>
        private float doorProgress;

        [Range(0f, 30f)]
        public float speed = 6f;
        [Range(1f, 10f)]
        public float doorOpenCloseSpeed = 1f;

        [System.Serializable]
        public class Wings
        {
            public Transform wingTransform;
            public Vector3 rotation;
            public string name = "wing";
        }

        [System.Serializable]
        public class Door
        {
            public string name;
            public Transform doorTransform;
            public Vector3 openAngle;
            public Vector3 closeAngle;
        }

        public enum States
        {
            Idle, Fly, Target, Jump
        }

        private void Awake ( )
        {
            // Needs SkyDiver.Instance to exist already when this Awake runs.
            SkyDiver.Instance.heliController = this;

        }

        public void Fly ( )
        {
            StopCoroutine(Controller());
            StartCoroutine(Controller());
        }

        IEnumerator Controller ( )
        {

            switch ( currentState )
            {
                case States.Idle:
                    // Keeps x and z and rises half the height gap: e.g. from y = 10 with the
                    // target at y = 50, it aims for y = 30.
                    upPosition = new Vector3(transform.position.x, transform.position.y + ( targetPostion.position.y - transform.position.y ) / 2, transform.position.z);
                    // The state changes only after this wait, and the climb starts on the next
                    // step.
                    yield return new WaitForSeconds(2.5f);
                    currentState = States.Fly;
                    break;

                case States.Fly:
                    SkyDiver.Instance.ObjectLookAt(transform);
                    // Dividing by the remaining distance turns Lerp into a fixed step of about
                    // speed × fixedDeltaTime units per frame, e.g. 6 × 0.02 = 0.12. On the last
                    // step the factor passes 1, Lerp clamps it, and the position lands exactly on
                    // the point, so the equality check below succeeds.
                    transform.position = Vector3.Lerp(transform.position, upPosition, Time.fixedDeltaTime / Vector3.Distance(transform.position, upPosition) * speed);

                    if ( transform.position == upPosition )
                    {
                        currentState = States.Target;
                        lookRotation = Quaternion.LookRotation(( targetPostion.position - transform.position ).normalized);
                    }
                    break;

                case States.Target:
                    SkyDiver.Instance.ObjectLookAt(transform);
                    transform.position = Vector3.Lerp(transform.position, targetPostion.position, Time.fixedDeltaTime / Vector3.Distance(transform.position, targetPostion.position) * speed);
                    // Turns a fixed fraction of the remaining angle per frame, so the turn slows
                    // near lookRotation and may be unfinished on arrival; that is why the rotation
                    // is snapped below.
                    transform.localRotation = Quaternion.Lerp(transform.localRotation, lookRotation, Time.fixedDeltaTime);
                    if ( transform.position == targetPostion.position )
                    {
                        Generic.ScreenFader.Instance.Fade();
                        transform.localRotation = targetPostion.localRotation;
                        // After this the state is Jump, so the restart check below fails and
                        // Controller ends.
                        SkyDiver.Instance.ReadyForJump();
                        currentState = States.Jump;
                        WingsRotation(false);
                    }
                    break;

                case States.Jump:
                    break;
            }
            yield return null;
            StopCoroutine(Controller());
            // Restarting here, after one yield, is what makes Controller advance once per frame.
            if ( !currentState.Equals(States.Jump) )
            {
                StopCoroutine(Controller());
                StartCoroutine(Controller());
            }
        }

        public void WingsRotation ( bool isRotating )
        {
            // Every pass of Rotation reads this flag; clearing it ends the loop after one more
            // rotation step.
            isWingsRotate = isRotating;
            StopCoroutine(Rotation());
            StartCoroutine(Rotation());
        }

        IEnumerator Rotation ( )
        {
            yield return null;
            WingsRotation();
            if ( isWingsRotate )
            {
                StopCoroutine(Rotation());
                StartCoroutine(Rotation());
            }
            else
                StopCoroutine(Rotation());
        }

        void WingsRotation ( )
        {
            for ( int i = 0 ; i < wings.Count ; i++ )
            {
                // Wings without a transform are skipped, so the others still turn.
                if ( wings[i].wingTransform != null )
                    wings[i].wingTransform.Rotate(wings[i].rotation * Time.deltaTime);
            }
        }

        public void OpenDoor ( bool isOpen )
        {
            isDone = false;
            // AutomaticDoorSystem reads isOpen on every frame, so a new call mid-swing makes the
            // doors restart from the full opposite end angle.
            this.isOpen = isOpen;
            if ( isDoorAnimator )
            {
                doorAnimator.SetBool("IsOpen", isOpen);
            }
            else
            {
                doorProgress = 0;
                // Started by name so that this string form of StopCoroutine can stop the previous
                // door loop before a new one begins.
                StopCoroutine("AutomaticDoorSystem");
                StartCoroutine("AutomaticDoorSystem");
            }
        }
        IEnumerator AutomaticDoorSystem ( )
        {
            for ( int i = 0 ; i < doors.Count ; i++ )
            {
                if ( doors[i].doorTransform )
                {
                    // Progress grows once per door per frame, so more doors finish sooner; at
                    // doorOpenCloseSpeed 1 with one door it takes about 20 seconds to reach t = 1.
                    doorProgress += Time.deltaTime * doorOpenCloseSpeed;
                    if ( isOpen )
                    {
                        doors[i].doorTransform.localEulerAngles = Vector3.Lerp(doors[i].closeAngle, doors[i].openAngle, doorProgress / 20);
                        // Rotations are compared, as Euler angles read back rounded and normalised
                        // to 0–360 may never match the end angle.
                        if ( doors[i].doorTransform.localRotation == Quaternion.Euler(doors[i].openAngle) )
                        {
                            // One door reaching its end angle is enough to end the loop for all
                            // doors.
                            isDone = true;
                        }
                    }
                    else
                    {
                        doors[i].doorTransform.localEulerAngles = Vector3.Lerp(doors[i].openAngle, doors[i].closeAngle, doorProgress / 20);
                        if ( doors[i].doorTransform.localRotation == Quaternion.Euler(doors[i].closeAngle) )
                        {
                            isDone = true;
                        }
                    }
                }
            }
            yield return null;
            StopCoroutine(AutomaticDoorSystem());
            // With no doors, or only doors without a transform, isDone never becomes true and the
            // loop keeps restarting every frame.
            if ( !isDone )
            {
                StopCoroutine(AutomaticDoorSystem());
                StartCoroutine("AutomaticDoorSystem");
            }
        }
    }
}
