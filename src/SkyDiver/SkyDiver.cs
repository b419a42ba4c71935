/*
 * Runs a Unity skydiving sequence as a state machine held in currentState. The character either
 * walks on a NavMesh to a helicopter ladder or starts at a holding point inside it, then jumps,
 * free-falls, opens a parachute, steers and lands. Controller is a coroutine that handles the
 * current state once, waits a frame and starts itself again until the state is Land; the UI
 * buttons JumpButton and ParachuteButton move it along. Other coroutines loop the same way by
 * restarting themselves each frame, and uiController.ChangeUI hears of most state changes. A
 * landing either fails the level or, after an optional walk to cover, hands control to the objects
 * listed for the next phase.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.CrossPlatformInput;

namespace SkyDiver
{
    /// <summary>
    /// The four required components must sit on the same GameObject, because Start fetches them
    /// with GetComponent and the states switch between agent-driven walking and Rigidbody physics.
    /// </summary>
    [RequireComponent(typeof(NavMeshAgent))]
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(BoxCollider))]
    [RequireComponent(typeof(Rigidbody))]
    public class SkyDiver : MonoBehaviour
    {
        /// <summary>
        /// GetHelicopterAndDive starts on the ground and walks to the helicopter ladder; OnlyDive
        /// puts the diver straight at the holding point inside the helicopter, ready to jump.
        /// </summary>
        public enum GamePlayType
        {
            GetHelicopterAndDive,
            OnlyDive
        }

        //Player Prefabs
        public GameObject MalePlayer;
        public Avatar MalePlayerAvatar;
        public Transform MalePlayerParaShute;

        public GameObject FemalePlayer;
        public Avatar FemalePlayerAvatar;
        public Transform FemalePlayerParashute;

        public GameController gc;
        public GameObject[] water;
        public AudioSource heliAudio;

        private Animator anim;
        private Rigidbody rb;
        private NavMeshAgent agent;
        private AutoCam autoCam;

        [HideInInspector]
        public SkyDiverHelicopter heliController;
        [HideInInspector]
        public SkyDiverUI uiController;
        private static SkyDiver _instance;
        /// <summary>
        /// Looks up the first SkyDiver in the scene on first use, and again whenever the cached one
        /// is missing or destroyed, since a destroyed Unity object tests as false.
        /// </summary>
        public static SkyDiver Instance
        {
            get
            {
                if (!_instance)
                {
                    _instance = FindObjectOfType<SkyDiver>();
                }
                return _instance;
            }
        }

        /// <summary>
        /// jumpForce scales both one-frame pushes in the Jump state; horizontalSpeed scales the
        /// forward push while steering under the parachute.
        /// </summary>
        [Range(0, 20)]
        public float jumpForce = 8, horizontalSpeed = 8;
        [Range(-10.0f, 20.0f)]
        public float verticalSpeed = 1.4f;
        [Range(0, 30)]
        public float freeFallExtraForce = 15;
        [Range(-10.0f, 0.0f)]
        public float verticalSpeedMin;
        [Range(0, 20)]
        public float verticalSpeedMax = 6;
        [Range(0, 30)]
        public float tiltAngle = 10;
        [Range(0, 5)]
        public float tiltSpeed = 1.3f;
        /// <summary>
        /// Length of the downward ray that counts as being near the ground, which switches the
        /// camera and turns on the landing check under the parachute.
        /// </summary>
        [Range(0, 15)]
        public float focusHitDistance = 8;
        /// <summary>
        /// Length of the downward ray that counts as touching the ground.
        /// </summary>
        [Range(0, 1)]
        public float groundHitDistance = 0.2f;
        /// <summary>
        /// Length of the forward rays used both to find the ladder and to detect obstacles ahead
        /// while steering.
        /// </summary>
        [Range(0, 5)]
        public float forwardHitDistance = 1;
        [Range(1, 100)]
        public float cameraMoveSpeed = 15;
        [Range(1, 100)]
        public float cameraTurnSpeed = 30; 
        /// <summary>
        /// Full parachute size, read from the parachute's x scale just before it is shrunk to zero
        /// for the opening animation.
        /// </summary>
        private float endScale = 1;

        //Shake Camera

        [Header("---Shake Camera--")]
        [Range(0.0f, 1.0f)]
        public float shakeAmount = 0.1f;
        [Range(0.0f, 5.0f)]
        public float shakeDuration = 2;
        /// <summary>
        /// Multiplies the countdown of the shake, so at 1 shakeDuration is measured in seconds.
        /// </summary>
        private float decreaseFactor = 1;

        //---Debuggin---
        public GamePlayType gamePlayeType;
        public States currentState;
        [HideInInspector]
        public float xInput, yInput;

        public LayerMask heliStairsLayer;
        public GameObject flayerEffect;

        /// <summary>
        /// Camera targets chosen by index: 0 for the jump and after a failed landing, 1 for the
        /// high part of the parachute descent, 2 for the ladder walk, near-ground follow and shake,
        /// and 3 for the start pose; at least four entries are needed.
        /// </summary>
        public List<Transform> cameraFollowTransform;

        /// <summary>
        /// horizontalValue is the forward drive from 0 to 1 set by Move. isFocusOn is true while
        /// ground lies within focusHitDistance below. cameraFollowIndex is the next camera target
        /// index.
        /// </summary>
        float horizontalValue, verticalValue, followStartAngle;
        bool isFocusOn;
        int cameraFollowIndex;
        /// <summary>
        /// Point in the helicopter the diver moves to and is parented near while waiting to jump.
        /// </summary>
        Transform hangingTrans;

        /// <summary>
        /// True while CameraSpeed is ramping, so ParachuteControl does not overwrite the camera
        /// move speed during the ramp.
        /// </summary>
        private bool isSpeedLerp;
        private Quaternion targetAngle;
        private float angleX, angleZ, angleY, tempSpeed;

        private Vector3 targetPos;
        /// <summary>
        /// Smoothed walking input kept between calls, so MovePlayer eases the blend values instead
        /// of snapping them.
        /// </summary>
        private float xPlayerValue, yPlayerValue, playerEulerAngleY;

        /// <summary>
        /// Animator parameter names; they must match the Animator Controller, or SetBool and
        /// SetFloat have no effect.
        /// </summary>
        const string jumpString = "Jump";
        const string parachuteString = "Parachute";
        const string horizontalString = "X";
        const string verticalString = "Y";
        const string groundString = "Ground";
        const string coverString = "Cover";

        [Header("---Parachute--")]
        public Transform parachuteTransform;
        /// <summary>
        /// startScale is the scale the parachute opens from; parachuteScaleTime builds up the
        /// opening animation's time.
        /// </summary>
        private float startScale, parachuteScaleTime;

        private float _shakeDuration;
        private Transform cameraTransform;
        private Vector3 originalPos;

        //---Ground Hit Raycast---
        [Header("---Ground Hit Raycast--")]
        public LayerMask hitLayer;
        public bool isOnGround;
        /// <summary>
        /// Shared by every raycast in this class, so a hit read after one ray is overwritten by the
        /// next.
        /// </summary>
        private Ray ray;
        private RaycastHit hit;

        //---Camera things---

        private bool isLookAt;
        private float tempLookAtTime;
        private int followIndex;

        [Header("----Next Controller Objects----")]
        public List<GameObject> ActiveOrDeactiveObjs;
        public List<Transform> PostionObjects;
        public List<Transform> RotationObjects;

        public GameObject SkyDiveScene;
        public GameObject[] buildings;

        [Header("Ground Target")]
        public bool isTargetCover;
        public bool isTargetSuccess;
        public LayerMask targetLayer;
        GroundTarget groundCoverTarget;

        public enum States
        {
            Idle,
            GetHeli,
            OnHeli,
            Hang,
            Jump,
            FreeFall,
            Parachute,
            ParachuteControl,
            Land
        }

        /// <summary>
        /// PlayerPrefs "SelectedPlayerIndex" equal to 1 picks the male avatar and parachute; any
        /// other value, including a missing key that reads as 0, picks the female ones. The state
        /// loop starts only if the scene begins in Idle. NextController(false) hides the next
        /// phase's objects from the start.
        /// </summary>
        void Start()
        {
            anim = GetComponent<Animator>();
            rb = GetComponent<Rigidbody>();
            agent = GetComponent<NavMeshAgent>();
            autoCam = FindObjectOfType<AutoCam>();

            if (PlayerPrefs.GetInt("SelectedPlayerIndex", 0) == 1)
            {
                anim.avatar = MalePlayerAvatar;
                parachuteTransform = MalePlayerParaShute;

                MalePlayer.SetActive(true);
                FemalePlayer.SetActive(false);
            }
            else
            {
                MalePlayer.SetActive(false);
                anim.avatar = FemalePlayerAvatar;
                parachuteTransform = FemalePlayerParashute;

                FemalePlayer.SetActive(true);
            }
            if (currentState.Equals(States.Idle))
            {
                StopCoroutine(Controller());
                StartCoroutine(Controller());
            }

            NextController(false);
        }
        /// <summary>
        /// Touching anything tagged Water fails the level, whatever the current state.
        /// </summary>
        void OnCollisionEnter(Collision col)
        {
            if (col.gameObject.CompareTag("Water"))
            {
                uiController.levelFail();
            }
        }

        /// <summary>
        /// Raises the camera move speed from 0.1 to cameraMoveSpeed by speedMutiply per second; at
        /// 5 and a target of 15 this takes about 3 seconds. In FreeFall the wind effect turns on
        /// once the speed passes 2, about 0.38 seconds after the start. It is started by name so
        /// StopCoroutine("CameraSpeed") can cut a running ramp short.
        /// </summary>
        IEnumerator CameraSpeed(float speedMutiply)
        {
            float speed = 0.1f;
            autoCam.enabled = true;
            isSpeedLerp = true;
            while (speed < cameraMoveSpeed)
            {
                speed += Time.deltaTime * speedMutiply;
                autoCam.m_MoveSpeed = speed;

                if (speed > 2 && currentState.Equals(States.FreeFall))
                {
                    FlayerEffect(true);
                }
                yield return null;
            }

            isSpeedLerp = false;
            autoCam.m_MoveSpeed = cameraMoveSpeed;
            StopCoroutine("CameraSpeed");
        }

        /// <summary>
        /// Each run handles one step of currentState. States that wait (Hang and Jump) pause inside
        /// that step, and all others take one frame. Reaching Land ends the loop, and JumpButton
        /// starts it again.
        /// </summary>
        IEnumerator Controller()
        {
            switch (currentState)
            {
                case States.Idle:
                    autoCam.transform.parent = null;
                    // heliController is used here before any lookup, so it must already be
                    // assigned when the scene starts.
                    heliController.WingsRotation(true);

                    if (gamePlayeType.Equals(GamePlayType.GetHelicopterAndDive))
                    {
                        // The camera's start position is stored as the helicopter's
                        // cameraPosition, which OnHeli later moves the camera back toward.
                        autoCam.transform.position = transform.position;
                        autoCam.transform.localRotation = transform.localRotation;

                        heliController.cameraPosition = autoCam.transform.position;
                        isOnGround = true;
                        GroundAnimation(isOnGround);

                        agent.enabled = true;
                        autoCam.m_Target = cameraFollowTransform[2];
                        autoCam.enabled = true;
                        autoCam.m_MoveSpeed = cameraMoveSpeed;

                        //States
                        currentState = States.GetHeli;

                        // The Rigidbody is made kinematic so physics does not fight the
                        // NavMeshAgent while it walks the diver to the ladder.
                        rb.isKinematic = true;
                        agent.SetDestination(heliController.ladder.position);
                        VerticalAnimation(1);

                        if (uiController)
                        {
                            uiController.ChangeUI(currentState);
                        }
                    }
                    else
                    {
                        // OnlyDive skips walking: the helicopter is snapped to its target pose,
                        // the diver is parented at the holding point, and Land stops the loop
                        // until the jump button is pressed.
                        rb.useGravity = false;
                        rb.isKinematic = true;

                        isOnGround = false;
                        agent.enabled = false;
                        autoCam.enabled = false;
                        GroundAnimation(isOnGround);
                        heliController.OpenDoor(true);
                        autoCam.m_MoveSpeed = 0;

                        if (!heliController)
                        {
                            heliController = FindObjectOfType<SkyDiverHelicopter>();
                        }

                        hangingTrans = heliController.playerHoldingPoint;
                        heliController.transform.position = heliController.targetPostion.position;
                        heliController.transform.localRotation = heliController.targetPostion.localRotation;
                        transform.SetParent(heliController.transform);
                        transform.position = hangingTrans.position;
                        transform.localRotation = hangingTrans.localRotation;
                        ReadyForJump();
                        currentState = States.Land;
                    }
                    break;
                case States.GetHeli:
                    // A forward ray on heliStairsLayer checks each frame whether the diver has
                    // reached the ladder; on a hit, control passes from the agent to the
                    // helicopter, which the diver is parented to.
                    ray = new Ray(transform.position, transform.forward);
                    if (Physics.Raycast(ray, out hit, forwardHitDistance, heliStairsLayer))
                    {
                        heliController.OpenDoor(true);

                        currentState = States.OnHeli;
                        anim.speed = 1;
                        anim.applyRootMotion = false;

                        hangingTrans = heliController.playerHoldingPoint;

                        transform.SetParent(heliController.transform);
                        autoCam.m_Target = null;

                        agent.enabled = false;
                        rb.useGravity = false;
                        rb.isKinematic = true;

                        heliController.Fly();
                        uiController.ChangeUI(currentState);
                    }
                    break;
                case States.OnHeli:
                    // The camera's step uses the diver's distance to cameraPosition, not its own,
                    // so the camera closes in faster as the diver nears that point.
                    autoCam.transform.position = Vector3.Lerp(autoCam.transform.position,
                        heliController.cameraPosition, Time.deltaTime / Vector3.Distance(transform.position, heliController.cameraPosition) * 20);

                    ObjectLookAt(heliController.transform);
                    transform.position = Vector3.Lerp(transform.position,
                        hangingTrans.position, Time.deltaTime / Vector3.Distance(transform.position, hangingTrans.position) * 3);

                    // Vector3 == is approximate, as the position set through the helicopter reads
                    // back a little off. The lerp factor grows as the distance shrinks, so the
                    // step reaches the target once the factor passes 1.
                    if (transform.position == hangingTrans.position)
                    {
                        currentState = States.Land;
                        isOnGround = false;
                        GroundAnimation(isOnGround);
                        transform.localRotation = hangingTrans.localRotation;
                        uiController.ChangeUI(currentState);
                    }
                    break;
                case States.Hang:
                    // The camera is frozen with zero move speed during the jump; it gets target
                    // cameraFollowIndex, which is 0 on the first jump, and the index then moves to
                    // 1.
                    rb.isKinematic = false;
                    agent.enabled = false;
                    autoCam.enabled = false;
                    autoCam.m_MoveSpeed = 0;
                    autoCam.m_Target = cameraFollowTransform[cameraFollowIndex++];
                    autoCam.m_TurnSpeed = cameraTurnSpeed;
                    currentState = States.Jump;
                    uiController.ChangeUI(currentState);

                    JumpAniamtion(true);
                    // The jump sound starts 0.1 seconds after the Jump animator bool is set.
                    yield return new WaitForSeconds(.1f);
                    GetComponent<AudioSource>().Play();
                    break;

                case States.Jump:
                    autoCam.enabled = true;
                    // Both pushes are added in a single frame: with mass 1 and jumpForce 8, that
                    // is 800 forward and 80 downward.
                    rb.AddForce(transform.forward * (rb.mass * 100 * jumpForce), ForceMode.Force);
                    rb.AddForce(-transform.up * (rb.mass * 10 * jumpForce), ForceMode.Force);
                    yield return new WaitForSeconds(0.2f);
                    // After 0.2 seconds the camera speed ramp starts, and rotation is frozen so
                    // the falling body keeps its pose.
                    StopCoroutine("CameraSpeed");
                    StartCoroutine("CameraSpeed", 5f);

                    rb.freezeRotation = true;
                    followStartAngle = cameraFollowTransform[1].localEulerAngles.x;

                    currentState = States.FreeFall;
                    uiController.ChangeUI(currentState);
                    break;

                case States.FreeFall:
                    heliAudio.Stop();
                    // Each frame in free fall the diver is pushed down by mass times
                    // freeFallExtraForce (15 by default) and forward by the last horizontalValue
                    // times a fifth of that. isFocusOn is still false here, so touching the ground
                    // before the parachute opens leads to a failed level in OnGround.
                    isOnGround = IsRaycastHitGround(groundHitDistance, hitLayer, transform.position, -transform.up);
                    if (!isOnGround)
                    {
                        //Fall
                        rb.AddForce(transform.forward * (rb.mass * horizontalValue) * (freeFallExtraForce / 5), ForceMode.Force);
                        rb.AddForce(-transform.up * (rb.mass * freeFallExtraForce), ForceMode.Force);
                    }
                    else
                    {
                        //Jump To Ground
                        OnGround();
                    }
                    break;

                case States.Parachute:
                    // This state is set by ParachuteButton. Rotation is unfrozen so Move can tilt
                    // and turn the body, and the camera switch to target cameraFollowIndex (1
                    // after the jump) happens half a second later.
                    rb.freezeRotation = false;
                    FlayerEffect(false);
                    SwitchCamera(cameraFollowIndex++, 0.5f);
                    currentState = States.ParachuteControl;
                    uiController.ChangeUI(currentState);
                    break;

                case States.ParachuteControl:
                    // The ground check only runs once ground was within focusHitDistance on the
                    // previous frame, so isOnGround keeps its last value higher up.
                    if (isFocusOn)
                    {
                        isOnGround = IsRaycastHitGround(groundHitDistance, hitLayer, transform.position, -transform.up);
                    }

                    if (!isOnGround)
                    {
                        UseInputs();

                        isFocusOn = IsRaycastHitGround(focusHitDistance, hitLayer, transform.position, -transform.up);

                        // The camera changes target as the height crosses focusHitDistance: with
                        // index 2, getting close switches to target 2 and the index becomes 3;
                        // with index 3, rising out of range switches back to target 1 and the
                        // index becomes 2.
                        if (isFocusOn && cameraFollowIndex.Equals(2))
                        {
                            StopCoroutine("CameraSpeed");
                            StartCoroutine("CameraSpeed", 5f);
                            autoCam.m_Target = cameraFollowTransform[cameraFollowIndex++];
                        }
                        else if (!isFocusOn && cameraFollowIndex.Equals(3))
                        {
                            StopCoroutine("CameraSpeed");
                            StartCoroutine("CameraSpeed", 5f);

                            cameraFollowIndex = 1;
                            autoCam.m_Target = cameraFollowTransform[cameraFollowIndex++];
                            print("i am here");
                        }

                        if (!isSpeedLerp)
                        {
                            autoCam.m_MoveSpeed = cameraMoveSpeed - Mathf.Abs(verticalSpeed) / 2;
                        }

                        if (isFocusOn)
                        {
                            rb.AddForce(-transform.up * (rb.mass * verticalSpeed / 2), ForceMode.Force);
                        }
                        else
                        {
                            rb.AddForce(-transform.up * (rb.mass * verticalSpeed), ForceMode.Force);
                        }

                        // Two forward rays, from the body and from one unit above it along its up
                        // axis, look for obstacles. If both are clear, gravity is off and the
                        // diver is pushed forward by mass times horizontalValue times
                        // horizontalSpeed times 5, for example 0.25 × 8 × 5 = 10 with no vertical
                        // input. If either hits, gravity turns on and the forward push stops, so
                        // the diver drops.
                        if (!IsRaycastHitGround(forwardHitDistance, hitLayer, transform.position, transform.forward)
                            && !IsRaycastHitGround(forwardHitDistance, hitLayer, transform.position + transform.up, transform.forward))
                        {
                            if (rb.useGravity)
                            {
                                rb.useGravity = false;
                            }
                            rb.AddForce(transform.forward * (rb.mass * horizontalValue * horizontalSpeed) * 5, ForceMode.Force);
                        }
                        else
                        {
                            rb.useGravity = true;
                        }
                    }
                    else
                    {
                        // Records whether the landing spot is on targetLayer; ChangeController
                        // reads this to choose the cover walk.
                        isTargetSuccess = IsRaycastHitGround(groundHitDistance, targetLayer, transform.position, -transform.up);  //Check are we over the one of the Target
                        OnGround();
                    }
                    break;
                case States.Land:
                    break;
            }

            // The restart waits one frame, so each step runs once per frame until Land.
            yield return null;
            StopCoroutine(Controller());
            if (!currentState.Equals(States.Land))
            {
                StopCoroutine(Controller());
                StartCoroutine(Controller());
            }
        }

        /// <summary>
        /// Both callers reach this only after a ground hit, so isOnGround is true: gravity turns on
        /// and the parachute hides. The landing counts as a success only if isFocusOn was set,
        /// which happens only under the parachute near the ground; otherwise the camera goes to
        /// target 0 and the level fails.
        /// </summary>
        void OnGround()
        {
            ShakeCamera();
            transform.parent = null;
            FlayerEffect(false);
            GroundAnimation(isOnGround);
            currentState = States.Land;
            uiController.ChangeUI(currentState);
            rb.useGravity = isOnGround;
            heliController.gameObject.SetActive(false);
            parachuteTransform.gameObject.SetActive(!isOnGround);

            if (isFocusOn)
            {
                StopCoroutine(ChangeController());
                StartCoroutine(ChangeController());
            }
            else
            {
                autoCam.m_Target = cameraFollowTransform[0];
                uiController.levelFail();
            }
        }

        void FlayerEffect(bool isEffect)
        {
            if (flayerEffect)
            {
                flayerEffect.SetActive(isEffect);
            }
        }

        /// <summary>
        /// Starts the jump from the waiting state by setting Hang and starting the state loop
        /// again, which Land had stopped.
        /// </summary>
        public void JumpButton()
        {
            if (rb)
            {
                rb.isKinematic = false;
                currentState = States.Hang;
                StopCoroutine(Controller());
                StartCoroutine(Controller());
            }
            else
            {
                print("Rigidbody missing");
            }
        }

        /// <summary>
        /// Only changes the state; the running Controller loop handles Parachute on its next frame.
        /// The current state is not checked first.
        /// </summary>
        public void ParachuteButton()
        {
            if (rb)
            {
                currentState = States.Parachute;
                uiController.ChangeUI(currentState);
                JumpAniamtion(false);
            }
        }

        /// <summary>
        /// The camera is parented to the diver so target 3's local angles are applied relative to
        /// the diver, then unparented so it keeps that world pose. A missing uiController is looked
        /// up here before use.
        /// </summary>
        public void ReadyForJump()
        {
            autoCam.transform.SetParent(transform);
            autoCam.transform.position = cameraFollowTransform[3].position;
            autoCam.transform.localEulerAngles = cameraFollowTransform[3].localEulerAngles;
            autoCam.transform.parent = null;

            if (!uiController)
            {
                uiController = FindObjectOfType<SkyDiverUI>();
            }
            heliController.ladder.gameObject.SetActive(false);
            uiController.ChangeUI(States.Hang);
            uiController.ShowLevel1StartPopup();
        }

        /// <summary>
        /// Vertical input sets the forward drive: any y above 0 uses y, below 0 gives 0, and
        /// exactly 0 gives a 0.25 drift. The target pitch is y times tiltAngle, the roll is x times
        /// tiltAngle, and the yaw is the current yaw plus x times 20 degrees. Because the yaw is
        /// taken from the current heading each frame, holding x = 1 keeps turning, and with
        /// tiltAngle 10 the target roll is 10 degrees.
        /// </summary>
        void Move(float x, float y)
        {
            if (y > 0)
            {
                horizontalValue = y;
            }
            else if (y < 0)
            {
                horizontalValue = 0;
            }
            else
            {
                horizontalValue = 0.25f;
            }

            HorizontalAnimation(x);

            angleY = transform.eulerAngles.y;
            angleZ = x * tiltAngle;
            angleX = y * tiltAngle;
            angleY += x * 20;

            targetAngle = Quaternion.Euler(angleX, angleY, angleZ);
            tempSpeed = Time.deltaTime * tiltSpeed;
            transform.rotation = Quaternion.Slerp(transform.rotation, targetAngle, tempSpeed);
        }

        /// <summary>
        /// Moves the stored values toward the input by fixedDeltaTime × 4 of the gap each call
        /// (0.08 at the default 0.02 step), then sends them to the walk blend parameters.
        /// </summary>
        void MovePlayer(float x, float y)
        {
            xPlayerValue = Mathf.Lerp(xPlayerValue, x, Time.fixedDeltaTime * 4);
            yPlayerValue = Mathf.Lerp(yPlayerValue, y, Time.fixedDeltaTime * 4);

            HorizontalAnimation(xPlayerValue);
            VerticalAnimation(yPlayerValue);
        }

        /// <summary>
        /// Raw axes are read, so keyboard input comes in as -1, 0 or 1. In GetHeli the input drives
        /// only the walk animation; in every other state it steers the body through Move.
        /// </summary>
        public void UseInputs()
        {
            xInput = CrossPlatformInputManager.GetAxisRaw("Horizontal");
            yInput = CrossPlatformInputManager.GetAxisRaw("Vertical");

            if (currentState.Equals(States.GetHeli))
            {
                MovePlayer(xInput, yInput);
            }
            else
            {
                Move(xInput, yInput);
            }
        }

        void JumpAniamtion(bool isJump)
        {
            anim.SetBool(jumpString, isJump);
        }
        void ParachuteAniamtion(bool isParachute)
        {
            anim.SetBool(parachuteString, isParachute);
        }
        void HorizontalAnimation(float xValue)
        {
            anim.SetFloat(horizontalString, xValue);
        }
        void VerticalAnimation(float yValue)
        {
            anim.SetFloat(verticalString, yValue);
        }
        void CoverAnimation(bool isCover)
        {
            anim.SetBool(coverString, isCover);
        }
        void GroundAnimation(bool isGround)
        {
            anim.SetBool(groundString, isGround);
        }

        /// <summary>
        /// The parachute's current x scale becomes the full size, so it must be at full size when
        /// this is called. The animation then grows it evenly from zero.
        /// </summary>
        void LerpParachuteScale()
        {
            startScale = 0;
            parachuteTransform.gameObject.SetActive(true);
            endScale = parachuteTransform.localScale.x;
            parachuteTransform.localScale = Vector3.zero;
            StopCoroutine(ScaleParachute());
            StartCoroutine(ScaleParachute());
        }

        IEnumerator ScaleParachute()
        {
            // parachuteScaleTime is never reset, so only the first opening animates over about
            // half a second. The loop ends only when x exactly equals endScale, which works because
            // Lerp clamps t at 1.
            parachuteScaleTime += Time.deltaTime;
            parachuteTransform.localScale = Vector3.Lerp(new Vector3(startScale, startScale, startScale),
                new Vector3(endScale, endScale, endScale), parachuteScaleTime * 2);
            yield return null;

            // Only the x component is compared; the loop goes on by starting itself again each
            // frame until x reaches endScale.
            if (!parachuteTransform.localScale.x.Equals(endScale))
            {
                StopCoroutine(ScaleParachute());
                StartCoroutine(ScaleParachute());
            }
            else
            {
                StopCoroutine(ScaleParachute());
            }
        }

        /// <summary>
        /// The shake moves camera target 2 rather than the camera itself, around its local position
        /// at the moment of landing.
        /// </summary>
        void ShakeCamera()
        {
            cameraTransform = cameraFollowTransform[2];
            originalPos = cameraTransform.localPosition;
            _shakeDuration = shakeDuration;

            StopCoroutine(ShakeCameraControl());
            StartCoroutine(ShakeCameraControl());
        }

        /// <summary>
        /// Each frame moves the target to a random point within shakeAmount of its starting spot
        /// and counts down; with shakeDuration 2 and decreaseFactor 1 this lasts about 2 seconds.
        /// </summary>
        IEnumerator ShakeCameraControl()
        {
            cameraTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
            _shakeDuration -= Time.deltaTime * decreaseFactor;
            yield return null;

            StopCoroutine(ShakeCameraControl());
            if (_shakeDuration > 0)
            {
                StopCoroutine(ShakeCameraControl());
                StartCoroutine(ShakeCameraControl());
            }
        }

        /// <summary>
        /// Casts a ray of hitDistance against layerMask only; it also overwrites the shared ray and
        /// hit fields.
        /// </summary>
        bool IsRaycastHitGround(float hitDistance, LayerMask layerMask, Vector3 startPosition, Vector3 direction)
        {
            ray = new Ray(startPosition, direction);

            if (Physics.Raycast(ray, out hit, hitDistance, layerMask))
            {
                return true;
            }
            return false;
        }

        public void ObjectLookAt(Transform lookAtTransform)
        {
            autoCam.transform.LookAt(lookAtTransform.position);
        }

        /// <summary>
        /// The parachute opens and the camera takes target camIndex switchTime seconds after the
        /// Parachute animator bool is set.
        /// </summary>
        void SwitchCamera(int camIndex, float switchTime)
        {
            StopCoroutine("SwitchCameraWait");
            StartCoroutine(SwitchCameraWait(camIndex, switchTime));
        }
        IEnumerator SwitchCameraWait(int index, float wait)
        {
            ParachuteAniamtion(true);
            // The parachute appears and the camera switches wait seconds after the Parachute
            // animator bool is set.
            yield return new WaitForSeconds(wait);
            LerpParachuteScale();
            autoCam.m_Target = cameraFollowTransform[index];
            StopCoroutine("SwitchCameraWait");
        }

        /// <summary>
        /// Passing true resets the build-up time and starts LookAt; passing false lets a running
        /// LookAt stop at its next frame.
        /// </summary>
        public void CameraLookAt(bool _isLookAt, int _index)
        {
            isLookAt = _isLookAt;
            followIndex = _index;
            if (isLookAt)
            {
                tempLookAtTime = 0;
                StopCoroutine(LookAt());
                StartCoroutine(LookAt());
            }
        }

        /// <summary>
        /// Each frame the camera turns toward the diver with t equal to the time so far, reaching
        /// full strength after 1 second, and moves toward the follow target with half that t, which
        /// reaches full strength after 2 seconds. From then on it sits on the target facing the
        /// diver until isLookAt is cleared.
        /// </summary>
        IEnumerator LookAt()
        {
            yield return null;

            if (isLookAt)
            {
                Quaternion lookBackRotation = Quaternion.LookRotation((transform.position - autoCam.transform.position).normalized);
                tempLookAtTime += Time.deltaTime;
                autoCam.transform.localRotation = Quaternion.Lerp(autoCam.transform.localRotation, lookBackRotation, tempLookAtTime);
                autoCam.transform.position = Vector3.Lerp(autoCam.transform.position, cameraFollowTransform[followIndex].position, tempLookAtTime / 2);
                StopCoroutine(LookAt());
                StartCoroutine(LookAt());
            }
            else
                StopCoroutine(LookAt());
        }

        /// <summary>
        /// With false it only hides the listed objects. With true it hides the UI, shows the listed
        /// objects, moves the position objects to the diver and gives the rotation objects the
        /// diver's yaw with zero pitch and roll, then switches off the camera, this GameObject and
        /// the skydive scene, and makes building colliders non-convex. Switching off this
        /// GameObject also ends its running coroutines. Every building needs a MeshCollider.
        /// </summary>
        public void NextController(bool isActive)
        {
            if (isActive)
            {
                uiController.gameObject.SetActive(!isActive);
            }

            for (int i = 0; i < ActiveOrDeactiveObjs.Count; i++)
            {
                ActiveOrDeactiveObjs[i].SetActive(isActive);
            }

            if (isActive)
            {
                for (int i = 0; i < PostionObjects.Count; i++)
                {
                    PostionObjects[i].transform.position = transform.position;
                }

                for (int i = 0; i < RotationObjects.Count; i++)
                {
                    RotationObjects[i].transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                }

                autoCam.gameObject.SetActive(!isActive);
                gameObject.SetActive(!isActive);
                SkyDiveScene.SetActive(!isActive);
            }

            if (isActive)
            {
                foreach (GameObject building in buildings)
                {
                    building.GetComponent<MeshCollider>().convex = false;
                }
            }
        }

        /// <summary>
        /// Rotation is frozen so the landed body stays upright during the 2 second pause before the
        /// cover walk or the fade and handover.
        /// </summary>
        IEnumerator ChangeController()
        {
            rb.freezeRotation = true;

            yield return new WaitForSeconds(2);

            if (isTargetCover && isTargetSuccess)
            {
                TakeCover();
            }
            else
            {
                Generic.ScreenFader.Instance.Fade();
                NextController(true);
            }
            StopCoroutine(ChangeController());
        }

        /// <summary>
        /// The NavMeshAgent takes over again with a kinematic body, as during the ladder walk. The
        /// camera is parented to the diver so it follows, and the first GroundTarget in the scene
        /// is looked up once and cached.
        /// </summary>
        void TakeCover()
        {
            agent.enabled = true;
            agent.isStopped = false;
            isOnGround = true;
            GroundAnimation(isOnGround);

            autoCam.transform.parent = transform;
            uiController.ChangeUI(States.GetHeli);
            rb.isKinematic = true;
            VerticalAnimation(1);

            if (!groundCoverTarget)
            {
                groundCoverTarget = FindObjectOfType<GroundTarget>();
            }
            agent.SetDestination(groundCoverTarget.target.position);

            StopCoroutine(CheckCoverAgent());
            StartCoroutine(CheckCoverAgent());
        }

        /// <summary>
        /// Checks once per frame. With a complete path and less than stoppingDistance + 0.1 left,
        /// the diver takes cover, and after 2 seconds the screen fades and after 1 more second
        /// control is handed over. Checking goes on only while a path exists and more than that
        /// distance is left; if there is no path on a check, it stops without a handover.
        /// </summary>
        IEnumerator CheckCoverAgent()
        {
            yield return null;
            if (agent.hasPath)
            {
                if (agent.pathStatus.Equals(NavMeshPathStatus.PathComplete)
                    && agent.remainingDistance < agent.stoppingDistance + 0.1f)
                {
                    CoverAnimation(true);
                    yield return new WaitForSeconds(2);
                    Generic.ScreenFader.Instance.Fade();
                    yield return new WaitForSeconds(1);
                    NextController(true);

                    StopCoroutine(CheckCoverAgent());
                    yield break;
                }
            }
            if (agent.hasPath && agent.remainingDistance > agent.stoppingDistance + 0.1f)
            {
                StopCoroutine(CheckCoverAgent());
                StartCoroutine(CheckCoverAgent());
            }
        }
    }
}
