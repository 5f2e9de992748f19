/*
 * Drives an in-car camera two levels below the car, moving it between a front pose and a back
 * pose. FixedUpdate widens the field of view with speed and picks the view: gear 0 above
 * speedOnChangeBackView outside photo mode moves to the back pose, and any other gear moves back
 * to the front. The move is instant or animated by AnimationCamera, optionally in two legs through
 * a transit pose. In the front view, Update builds the rotation from the starting angles, the
 * touch-drag offsets h and v, and a tilt angle from DoGetDeviceRoll. The view flags, saved front
 * pose and animation fields are shared by all these paths.
 */
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class CarCameraFrontScript : MonoBehaviour
{
    /// <summary>
    /// Each branch that changes view sets both flags together, so normally only one of them is
    /// true.
    /// </summary>
    [HideInInspector] public bool isInBackView = false;
    [HideInInspector] public bool isInFronView = true;
    /// <summary>
    /// Local rotation captured in Awake; ResetPosition restores it in front view or in photo mode.
    /// </summary>
    [HideInInspector] public Quaternion initialRotation;

    /// <summary>
    /// Back-view rotation, built in Awake from the starting x and z angles with targetRotationY as
    /// yaw.
    /// </summary>
    [HideInInspector] public Vector3 targetRotation;

    /// <summary>
    /// Midway pose that ends the first animation leg when withTransitPoint is set; only its y
    /// values come from transitRotationY and transitPositionY.
    /// </summary>
    [HideInInspector] public Vector3 transitRotation;
    [HideInInspector] public Vector3 transitPosition;

    enum TypeAnimation
    {
        FromBackInFront,
        FromFrontInBack
    }

    private int countPressed = 0; // кол-во нажатий
    private float lastFrameTime = 0f; // последний кадр время
    private float deltaTime = 0f; // дельта времени для фотомода
  

    #region  PROPERTIES

    /// <summary>
    /// Setting true returns to the front view if the camera is in back view. Setting false calls
    /// BackView, which switches only when its gear, speed and front-view conditions also hold.
    /// </summary>
    public bool photoMode
    {
        get
        {
            return privatePhotoMode;
        }
        set
        {
            privatePhotoMode = value;
            photoModeForView = value;
            if (value == true)
            {
                FrontView();
            }
            else
            {
                BackView();
            }
        }
    }

    public bool withFieldOfView = true;
    public bool withShake = true;
    public bool withLerp = true;
    public bool withTransitPoint = true;
    public GameObject SubCamera;
    public bool inverseHeight = false;
    public bool inverseRight = false;
    /// <summary>
    /// Degrees of field of view added per unit of speed in FixedUpdate.
    /// </summary>
    public float zoomRacio = 0.5f;
    public float DefaultFOV = 60f;
    public float MaxFOV = 90f;
    public float horizontalSpeed = 150f;
    public float horizontalMaxAngle = 60f;
    public float verticalSpeed = 150f;
    public float vericalMaxAngle = 30f;
    private float h; // горизонтальная ось джостика
    private float v; // вертикальная ось 
    /// <summary>
    /// Upper bound for the real-time frame step; Awake replaces it with Time.maximumDeltaTime.
    /// </summary>
    private float maximumAlowedStep = 0.3333f;
    public float _shakeY = 0.005f;
    public float _shakeX = 0.005f;
    public float _shakeZ = 0.005f;
    public float speedToMaxShake = 100f;
    public float speed = 1f;
    public float speedOnChangeBackView = 5f;

    private Drivetrain driveTrain;
    private float currentSpeed = 0f;
    private float shakeY;
    private float shakeZ;
    private float shakeX;
    private GameObject carGO;
    private Transform car;
    /// <summary>
    /// Resting local position captured in Start; the shake in FixedUpdate is offset from it.
    /// </summary>
    private Vector3 savCameraLocalPos = Vector3.zero;
    private Transform myTransform;
    /// <summary>
    /// currentSpeedVelo is sampled in FixedUpdate, and Update turns it into resultSpeed, the
    /// velocity change since the previous Update, which drives the shake.
    /// </summary>
    private Vector3 currentSpeedVelo = Vector3.zero;
    private Vector3 oldSpeedVelo = Vector3.zero;
    private Vector3 resultSpeed = Vector3.zero;
    private Rigidbody rigidbodyCar;
    private bool privatePhotoMode = false;

    #endregion

    public bool photoModeForView = false;
    public Vector3 frontPosition;
    public Vector3 frontRotation;

    public float targetRotationY;
    public Vector3 targetPosition;
    
    public float transitRotationY;
    public float transitPositionY;

    public float time;
    /// <summary>
    /// Start and end poses of the leg that AnimationCamera is currently playing.
    /// </summary>
    private Vector3 initialRotationForAnimation;
    private Vector3 initialPositionForAnimation;
    private Vector3 finalRotationForAnimation;
    private Vector3 finalPositionForAnimation;
    /// <summary>
    /// Absolute yaw distances of the two legs, set before each animation starts; GetCoeficient
    /// splits the total duration by them.
    /// </summary>
    private float angleAtTransition;
    private float angleAtTarget;
    private float angleAtStartToTarget;
    [HideInInspector] public float coefToTransit;
    [HideInInspector] public float coefToTarget;
    /// <summary>
    /// False while the first or only leg runs; true during the second leg toward the final pose.
    /// </summary>
    private bool isSecondAnimation = false;
    private TypeAnimation typeAnimation;
    private float total;
    private float dpi;
    private int screenSizeMax;
    private int screenSizeMin;

    /// <summary>
    /// Symmetric limits in degrees for the tilt angles from DoGetDeviceRoll, where 0 means no
    /// limit; smoothing scales the per-frame LerpAngle step.
    /// </summary>
    public float limitAngleY;
    public float limitAngleZ;
    public float smoothing;
    /// <summary>
    /// Last smoothed tilt angles, kept separately for the roll and yaw uses so each smooths from
    /// its own history.
    /// </summary>
    private float lastZAngle = 0.0f;
    private float lastYAngle = 0.0f;
    float x = 0f;
    float y = 0f;

    /// <summary>
    /// Base local angles for the front view; Update adds the drag and tilt offsets to them each
    /// frame.
    /// </summary>
    private Vector3 initialLocalAngles;

    // INICIALIZATION
    void Awake()
    {
        // Screen size in pixels and dpi are read once here and later turn touch drags into
        // rotation steps.
        dpi = Screen.dpi;
        screenSizeMax = Screen.width;
        screenSizeMin = Screen.height;

        // Makes this object UICamera's fall-through target and adds a UICamera whose event
        // receiver mask of 0 selects no layers.
        UICamera.fallThrough = gameObject;
        UICamera uiCam = gameObject.AddComponent<UICamera>();
        uiCam.eventReceiverMask = 0;

        maximumAlowedStep = Time.maximumDeltaTime;

        v = 0;
        h = 0;
        myTransform = transform;
        // initialRotation must be set before ResetPosition, which applies it.
        initialRotation = transform.localRotation;
        initialLocalAngles = transform.localEulerAngles;
        ResetPosition();

        // The transit and target poses keep the starting x and z and take only their y values from
        // the serialized fields; targetPosition is used as set in the inspector.
        targetRotation = new Vector3(transform.localRotation.eulerAngles.x, targetRotationY, transform.localRotation.eulerAngles.z);
        transitRotation = new Vector3(transform.localRotation.eulerAngles.x, transitRotationY, transform.localRotation.eulerAngles.z);
        transitPosition = new Vector3(transform.localPosition.x, transitPositionY, transform.localPosition.z);

        // The starting pose becomes the first saved front pose, which FrontView and the
        // back-to-front animation return to.
        frontPosition = transform.localPosition;
        frontRotation = transform.localEulerAngles;
    }

    /// <summary>
    /// Counts presses and releases, so IsPressed stays true while any press is held; a release also
    /// asks Update to refresh the touch index.
    /// </summary>
    public void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            DisplayTouchId.displayPressed = true;
            countPressed += 1;
        }
        else
        {
            DisplayTouchId.displayPressed = false;
            countPressed -= 1;
            DisplayTouchId.needUpdateId = true;
        }
    }

    /// <summary>
    /// Snaps the camera to the end pose of its current view, so it is not left part way through a
    /// transition.
    /// </summary>
    void OnDisable()
    {

        if (isInBackView)
        {
            transform.localEulerAngles = targetRotation;
            transform.localPosition = targetPosition;
        }

        if (isInFronView)
        {
            transform.localEulerAngles = frontRotation;
            transform.localPosition = frontPosition;
        }

    }

    /// <summary>
    /// Skipped entirely while changeCameraWithButton.photoModePause is set. Relies on Start having
    /// found the car's Rigidbody and Drivetrain.
    /// </summary>
    void FixedUpdate()
    {
        if (!changeCameraWithButton.photoModePause)
        {
            currentSpeedVelo = rigidbodyCar.velocity;
            Vector3 currentDir = car.InverseTransformDirection(rigidbodyCar.velocity);

            if (withFieldOfView)
            {
                // InverseTransformDirection leaves the length unchanged, so this is the car's
                // speed. Example: with DefaultFOV 60 and zoomRacio 0.5, a speed of 20 gives 70,
                // and a speed of 80 gives 100, which is clamped to MaxFOV 90.
                float currentForce = currentDir.magnitude;
                float newFovBaseFOV = DefaultFOV + (currentForce * zoomRacio);
                newFovBaseFOV = Mathf.Clamp(newFovBaseFOV, DefaultFOV, MaxFOV);
                GetComponent<Camera>().fieldOfView = newFovBaseFOV;

                if (SubCamera)
                {
                    SubCamera.GetComponent<Camera>().fieldOfView = newFovBaseFOV;
                }
            }

            // The back switch requires still being in front view, so it fires once per entry into
            // gear 0; in other gears the flags are forced to front on every step.
            if (driveTrain.gear == 0)
            {
                // из фронта в бэк

                if (isInFronView == true && currentSpeed > speedOnChangeBackView && !photoMode)
                {

                    // The animation starts from wherever the camera is now, and the current front
                    // pose is saved so the return trip ends there.
                    initialPositionForAnimation = transform.localPosition;
                    initialRotationForAnimation = transform.localEulerAngles;

                    if (withTransitPoint)
                    {
                        finalPositionForAnimation = transitPosition;
                        finalRotationForAnimation = transitRotation;
                    }
                    else
                    {
                        finalPositionForAnimation = targetPosition;
                        finalRotationForAnimation = targetRotation;
                    }

                    frontRotation = transform.localEulerAngles;
                    frontPosition = transform.localPosition;

                    if (withLerp)
                    {
                        // Yaw distances of the two legs. Example: start y 0, transit 90 and target
                        // 180 give 90 and 90 with a total of 180, so each leg gets half of time.
                        angleAtTransition = Mathf.DeltaAngle(initialRotationForAnimation.y, transitRotation.y);
                        angleAtTarget = Mathf.DeltaAngle(transitRotation.y, targetRotation.y);

                        angleAtTransition = Mathf.Abs(angleAtTransition);
                        angleAtTarget = Mathf.Abs(angleAtTarget);

                        total = angleAtTarget + angleAtTransition;

                        // A transition still running is stopped, so its legs do not fight the new one.
                        StopAllCoroutines();
                        isSecondAnimation = false;
                        StartCoroutine(AnimationCamera());
                    }
                    else
                    {
                        transform.localPosition = targetPosition;
                        transform.localEulerAngles = targetRotation;
                    }

                    // Assigned after StartCoroutine, which still works because AnimationCamera
                    // yields at least once and reads this only through StartNextAnimation when its
                    // first leg ends.
                    typeAnimation = TypeAnimation.FromFrontInBack;

                    isInBackView = true;
                    isInFronView = false;
                }
            }
            else // из бэка в фронт
            {
                // Only the back view has anything to undo; in front view this block is skipped and
                // just the flags and the shake below run.
                if (isInBackView == true)
                {
                   
                    initialPositionForAnimation = transform.localPosition;
                    initialRotationForAnimation = transform.localEulerAngles;

                    if (withTransitPoint)
                    {
                        finalPositionForAnimation = transitPosition;
                        finalRotationForAnimation = transitRotation;
                    }
                    else
                    {
                        finalPositionForAnimation = frontPosition;
                        finalRotationForAnimation = frontRotation;
                    }

                    typeAnimation = TypeAnimation.FromBackInFront;

                    if (withLerp)
                    {
                        angleAtTransition = Mathf.DeltaAngle(initialRotationForAnimation.y, transitRotation.y);
                        angleAtTarget = Mathf.DeltaAngle(transitRotation.y, frontRotation.y);

                        angleAtTransition = Mathf.Abs(angleAtTransition);
                        angleAtTarget = Mathf.Abs(angleAtTarget);

                        total = angleAtTarget + angleAtTransition;

                        // A transition still running is stopped, so its legs do not fight the new one.
                        StopAllCoroutines();
                        isSecondAnimation = false;
                        StartCoroutine(AnimationCamera());
                    }
                    else
                    {
                        transform.localPosition = frontPosition;
                        transform.localEulerAngles = frontRotation;
                    }
                }

                isInBackView = false;
                isInFronView = true;

                // Eases the camera toward its resting position, offset by the last velocity change
                // scaled per axis. Example: a change of 2 on y with _shakeY 0.005 targets 0.01
                // above rest. This runs only outside gear 0.
                if (withShake)
                {
                    myTransform.localPosition = Vector3.Lerp(myTransform.localPosition,
                        new Vector3(savCameraLocalPos.x + resultSpeed.x * _shakeX,
                            savCameraLocalPos.y + resultSpeed.y * _shakeY,
                            savCameraLocalPos.z + resultSpeed.z * _shakeZ), TimeDeltaTime() * speed);
                }
            }
        }
    }

    void Start()
    {
        // The car is the camera's grandparent and must carry the Drivetrain and Rigidbody
        // components that FixedUpdate and Update use.
        carGO = transform.parent.parent.gameObject;
        car = carGO.transform;
        driveTrain = carGO.GetComponent<Drivetrain>();
        savCameraLocalPos = transform.localPosition;
        rigidbodyCar = carGO.GetComponent<Rigidbody>();
        currentSpeed = driveTrain.currentspeed;

        // Picks the starting view instantly, without animation; BackView still needs the speed
        // threshold to be passed.
        if (driveTrain.gear == 0)
        {
            BackView();
        }
        else
        {
            FrontView();
        }
    }

    public void ResetPosition()
    {
        // In front view or photo mode the rotation returns to its Awake value. In back view only
        // the saved front rotation is zeroed, so the next FrontView returns to local angles
        // (0,0,0). Both cases clear the drag offsets.
        if (!isInBackView || photoMode)
        {
            transform.localRotation = initialRotation;
            frontRotation = transform.localEulerAngles;

            v = 0f;
            h = 0f;
        }
        else
        {
            frontRotation = new Vector3(0f, 0f, 0f);
            h = 0f;
            v = 0f;
        }
    }

    void OnEnable()
    {
        // Clears the shared touch state so a press left over from before disabling is not counted.
        DisplayTouchId.displayPressed = false;
        DisplayTouchId.needUpdateId = false;
        DisplayTouchId.id = 0;

        UICamera.fallThrough = gameObject;

        // driveTrain is null on the first enable because OnEnable runs before Start, so only later
        // enables re-pick the view here.
        if (driveTrain != null)
        {
            currentSpeed = driveTrain.currentspeed;

            if (driveTrain.gear == 0)
            {
                BackView();
            }
            else
            {
                FrontView();
            }
        }

        // The depth-of-field effect follows the stored DOF preference; a DepthOfField component
        // must be present on this object.
        if (ObscuredPrefs.GetBool("DOF"))
        {
            gameObject.GetComponent<UnityStandardAssets.ImageEffects.DepthOfField>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<UnityStandardAssets.ImageEffects.DepthOfField>().enabled = false;
        }

    }

    private void BackView()
    {
        if (driveTrain != null)
        {
            // Same condition FixedUpdate uses to leave the front view, but here the move is
            // instant.
            if (isInFronView == true && driveTrain.gear == 0 && currentSpeed > speedOnChangeBackView && !photoMode)
            {
                frontRotation = transform.localEulerAngles;
                frontPosition = transform.localPosition;
                transform.localPosition = targetPosition;
                transform.localEulerAngles = targetRotation;
                isInFronView = false;
                isInBackView = true;

            }
        }

    }

    private void FrontView()
    {
        // Returns instantly to the saved front pose; does nothing if the camera is already in
        // front view.
        if (isInBackView == true)
        {
            transform.localPosition = frontPosition;
            transform.localEulerAngles = frontRotation;

            isInFronView = true;
            isInBackView = false;
        }

    }

    void Update()
    {
        // Real time is unaffected by Time.timeScale, so this step keeps advancing when scaled time
        // stops. It is clamped to [0, maximumAlowedStep] so a long stall counts as one bounded
        // step.
        deltaTime = Time.realtimeSinceStartup - lastFrameTime;
        deltaTime = Mathf.Clamp(deltaTime, 0, maximumAlowedStep);
        lastFrameTime = Time.realtimeSinceStartup;

        // Zero on any Update where FixedUpdate has not changed currentSpeedVelo since the previous
        // Update.
        resultSpeed = currentSpeedVelo - oldSpeedVelo;
        oldSpeedVelo = currentSpeedVelo;

        currentSpeed = driveTrain.currentspeed;

        // Look-around and tilt apply only in the front view; the back view keeps the pose set by
        // the switch.
        if (isInFronView)
        {

            float headDeviceZ = DoGetDeviceRoll(true);
            float headDeviceY = DoGetDeviceRoll(false);
           
            // Uses h and v from earlier frames, so a drag processed below shows on the next
            // Update.
            transform.localEulerAngles = new Vector3(initialLocalAngles.x + v, initialLocalAngles.y + headDeviceY + h,
               initialLocalAngles.z + headDeviceZ);
            
            if (IsPressed())
            {
                // Time.deltaTime is 0 while scaled time is stopped, so dragging then works only in
                // photo mode.
                if (Time.deltaTime != 0 || photoMode)
                {

                    // DisplayTouchId.id is the touch index that is refreshed below after releases.
                    Touch touch = Input.GetTouch(DisplayTouchId.id);
                    float dragX = touch.deltaPosition.x;

                    float finalSpeedX = 0f;

                    if (dragX != 0)
                    {
                        
                        // Pixels over dpi give inches, and InverseLerp gives the share of the
                        // screen width, so the step is horizontalSpeed times that share, capped at
                        // horizontalSpeed. Example: 1920 px at 320 dpi is 6 inches, and a 96 px
                        // drag is 0.3 inches, or 0.05 of the width, giving 7.5 degrees.
                        float speedTemp = Mathf.Abs(dragX) / dpi;
                        float change = Mathf.InverseLerp(0f, screenSizeMax / dpi, speedTemp);
                        finalSpeedX = Mathf.Lerp(0, horizontalSpeed, change);

                        if (dragX < 0)
                        {
                            finalSpeedX = -finalSpeedX;
                        }
                    }

                    float dragY = touch.deltaPosition.y;

                    float finalSpeedY = 0f;

                    if (dragY != 0)
                    {

                        // The same scaling as the horizontal step, measured against the screen
                        // height and capped at verticalSpeed.
                        float speedTemp = Mathf.Abs(dragY) / dpi;
                        float change = Mathf.InverseLerp(0f, screenSizeMin / dpi, speedTemp);
                        finalSpeedY = Mathf.Lerp(0, verticalSpeed, change);

                        if (dragY < 0)
                        {
                            finalSpeedY = -finalSpeedY;
                        }
                    }
                    
                    if (inverseHeight)
                    {
                        finalSpeedY = -finalSpeedY;
                    }

                    if (inverseRight)
                    {
                        finalSpeedX = -finalSpeedX;
                    }

                    // Offsets accumulate across drags and are clamped to the configured maximum
                    // angles.
                    h = h + finalSpeedX;
                    v = v + finalSpeedY;

                    v = Mathf.Clamp(v, -vericalMaxAngle, vericalMaxAngle);

                    h = Mathf.Clamp(h, -horizontalMaxAngle, horizontalMaxAngle);

                    // Saving the current pose as the front pose makes a later back-view round trip
                    // return to the direction last looked at.
                    frontPosition = myTransform.localPosition;
                    frontRotation = myTransform.localEulerAngles;

                    if (Mathf.Abs(h) == 360)
                    {
                        h = 0;
                    }
                    
                }

            }
            else
            {
                // After a release, the touch index is reset from UICamera.CountInputSources before
                // the next press reads it.
                if (DisplayTouchId.needUpdateId)
                {
                    DisplayTouchId.id = UICamera.CountInputSources();
                    DisplayTouchId.needUpdateId = false;
                }
            }
        }
    }

    /// <summary>
    /// Photo mode uses the clamped real-time step measured in Update; otherwise the scaled frame
    /// time is used.
    /// </summary>
    public float TimeDeltaTime()
    {
        if (photoMode)
        {
            return deltaTime;
        }
        else
        {
            return Time.deltaTime;
        }
    }

    public bool IsPressed()
    {
        if (countPressed == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    private void GetCoeficient()
    {
        // Each leg's share of the total yaw; the two shares add up to 1 when total is not zero.
        coefToTarget = angleAtTarget / total;
        coefToTransit = angleAtTransition / total;
    }

    IEnumerator AnimationCamera()
    {
        float i = 0.0f;
        float timeForAnimation = time;

        GetCoeficient();

        if (withTransitPoint)
        {
            if (!isSecondAnimation)
            {
                // With a transit point, each leg gets time scaled by its share of the yaw; without
                // one, the single leg takes the full time.
                timeForAnimation = time * coefToTransit;
            }
            else
            {
                timeForAnimation = time * coefToTarget;
            }
        }

        // i runs from 0 toward 1 at rate per second. The last step may pass 1, but Slerp and Lerp
        // clamp it, so the final frame lands exactly on the end pose.
        float rate = 1.0f / timeForAnimation;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            
            Quaternion rotationCamera = Quaternion.Slerp(Quaternion.Euler(initialRotationForAnimation), Quaternion.Euler(finalRotationForAnimation), i);
            transform.localEulerAngles = rotationCamera.eulerAngles;
            transform.localPosition = Vector3.Lerp(initialPositionForAnimation, finalPositionForAnimation, i);
            yield return null;
        }

        // After the first leg with a transit point, StartNextAnimation runs the second leg. After
        // the second leg the flag is cleared, so the next switch starts with the first leg again.
        if (isSecondAnimation)
        {
            isSecondAnimation = false;
        }
        else if(withTransitPoint)
        {
            StartNextAnimation();
        }
    }

    /// <summary>
    /// Runs the second leg from the camera's current pose to either the saved front pose or the
    /// back target pose, chosen by typeAnimation.
    /// </summary>
    public void StartNextAnimation()
    {
        if (typeAnimation == TypeAnimation.FromBackInFront)
        {
            initialRotationForAnimation = myTransform.localEulerAngles;
            initialPositionForAnimation = myTransform.localPosition;
            finalPositionForAnimation = frontPosition;
            finalRotationForAnimation = frontRotation;
        }
        else
        {
            initialRotationForAnimation = myTransform.localEulerAngles;
            initialPositionForAnimation = myTransform.localPosition;
            finalPositionForAnimation = targetPosition;
            finalRotationForAnimation = targetRotation;
        }

        isSecondAnimation = true;
        StartCoroutine(AnimationCamera());
    }

    private float DoGetDeviceRoll(bool forZ)
    {
        float tempVelueAngle = 0f;
        // Tilt is read only when the stored IdControl preference is 1 and photo mode is off;
        // otherwise 0 is returned and the smoothing history is left unchanged.
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("IdControl") == 1 && !photoMode)
        {
            x = Input.acceleration.x;
            y = Input.acceleration.y;
            // Atan2 of x against negative y is 0 when the device is held upright and grows as it
            // rolls; 57.29578 converts radians to degrees.
            tempVelueAngle = 57.29578f * Mathf.Atan2(x, -y);
            
            // Roll and yaw use the same raw angle and differ only in their limit and smoothing
            // history.
            if (forZ)
            {
                if (limitAngleZ != 0)
                {
                    // With a limit of 0 the angle stays unclamped.
                    tempVelueAngle = Mathf.Clamp(tempVelueAngle, -limitAngleZ, limitAngleZ);
                }
            }
            else
            {
                if (limitAngleY != 0)
                {
                    tempVelueAngle = Mathf.Clamp(tempVelueAngle, -limitAngleY, limitAngleY);
                }
            }
            if (forZ)
            {
                // LerpAngle takes the short way round and clamps its factor to 1. Example:
                // smoothing 5 at 0.02 s per frame moves 10% of the way toward the new angle.
                if (smoothing > 0)
                {
                    tempVelueAngle = Mathf.LerpAngle(lastZAngle, tempVelueAngle, smoothing * Time.deltaTime);
                }
            }
            else
            {
                if (smoothing > 0)
                {
                    tempVelueAngle = Mathf.LerpAngle(lastYAngle, tempVelueAngle, smoothing * Time.deltaTime);
                }
            }

            // The stored value is the limited, smoothed result, so the next call smooths from it.
            if (forZ)
            {
                lastZAngle = tempVelueAngle;
            }
            else
            {
                lastYAngle = tempVelueAngle;
            }

            return tempVelueAngle;
        }
        else
        {
            tempVelueAngle = 0f;
            return tempVelueAngle;
        }
    }
}
