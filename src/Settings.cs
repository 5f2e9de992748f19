/*
 * Applies saved preferences, read through ObscuredPrefs, to the running scene. These cover
 * graphics quality and anti-aliasing, the Arcader component, nitro buttons, audio, skidmarks,
 * depth of field, fog, vibration, steering and gear buttons, and the recording panels. Awake sets
 * the static instance and prepares a hidden police label; Start applies graphics first and then
 * everything else, and both SetSettings and SetFog are public so they can be re-run. Several steps
 * use singletons such as changeCamera, Drivetrain and SetSFXVolume without a null check, so those
 * must exist by Start. Buttons come in iPhone X, iPhone and iPad sets, and each set is switched
 * together.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityStandardAssets.ImageEffects;

public class Settings : MonoBehaviour
{
    //BUTTON FOR PLAYER'S CONTROL
    public UIButton btnLeftIphoneX;
    public UIButton btnRightIphoneX;
    public UIButton btnLeftIphone;
    public UIButton btnRightIphone;
    public UIButton btnGearUpIphoneX;
    public UIButton btnGearDownIphoneX;
    public UIButton btnGearUpIphone;
    public UIButton btnGearDownIphone;
    public UIButton btnLeftIpad;
    public UIButton btnRightIpad;
    public UIButton btnGearUpIpad;
    public UIButton btnGearDownIpad;
    /// <summary>
    /// These panels are shown when the saved record mode is 0 and hidden otherwise, and are touched
    /// only when MenuSettings.isRecordingSuport is set.
    /// </summary>
    public GameObject[] everyPlayPanelGo;
    public GameObject btnN2OIphoneX;
    public GameObject btnN2OIphone;
    public GameObject btnN2OIpad;

    public float volumeAudio;

    public GameObject prefabLabelPolice;
    public GameObject parentLabelPolice;

    /// <summary>
    /// Created in Awake from prefabLabelPolice under parentLabelPolice and left inactive; the
    /// animator and label are looked up on that instance.
    /// </summary>
    [HideInInspector]
    public GameObject animatorPoliceGO;
    [HideInInspector]
    public UILabel labelPolice;
    [HideInInspector]
    public Animator labelAnimator;

    /// <summary>
    /// In SetFog, true selects render-settings fog and false selects a fog prefab attached to the
    /// player car.
    /// </summary>
    [HideInInspector]
    public bool powerfulDevice;

    public GameObject[] powerfulDeviceEnable;
    public static Settings obj;

    void Awake()
    {
        obj = this;

        // Passing false for worldPositionStays keeps the prefab's local layout under the parent.
        animatorPoliceGO = Instantiate(prefabLabelPolice, parentLabelPolice.transform, false);
        labelAnimator = animatorPoliceGO.GetComponent<Animator>();
        labelPolice = animatorPoliceGO.GetComponentInChildren<UILabel>();
        animatorPoliceGO.SetActive(false);
    }
    //INTIAL CONFIGURATION FOR GRAPHIC QUALITY
    void Start ()
    {
        ConfigurationGraphics();
        SetSettings();
    }

    /// <summary>
    /// Applies the saved quality level and limits anti-aliasing: off when the option is disabled, 2
    /// samples for levels 1 and 2, and off for level 0 or any other level. For example, level 2
    /// with anti-aliasing on gives 2, while level 3 gives 0.
    /// </summary>
    public void ConfigurationGraphics()
    {
        int graphicsLevel = ObscuredPrefs.GetInt("GraphicsLevel");
        // The true argument also applies costly changes such as anti-aliasing.
        QualitySettings.SetQualityLevel(graphicsLevel, true);

        bool antiAliasing = ObscuredPrefs.GetBool("AntiAliasing");

        if (antiAliasing == false)
        {
            QualitySettings.antiAliasing = 0;
        }
        else
        {
            switch (graphicsLevel)
            {
                case 0: QualitySettings.antiAliasing = 0; break;

                case 1: QualitySettings.antiAliasing = 2; break;

                case 2: QualitySettings.antiAliasing = 2; break;

                default: QualitySettings.antiAliasing = 0; break;
            }
        }
    }

    /// <summary>
    /// Most options here set both their on and their off state, so re-running this reflects changed
    /// preferences; the nitro buttons are only ever switched on here.
    /// </summary>
    public void SetSettings()
    {
        AudioListener.pause = false;

       // Arcader is toggled only when a player car exists. A saved IdArcader of 0 disables it, and
       // any other value enables it.
       if(CreatePlayer.currentCar != null)
        {
            Arcader arcader = CreatePlayer.currentCar.GetComponent<Arcader>();
            int idArcader = ObscuredPrefs.GetInt("IdArcader");
            if (idArcader == 0)
            {
                arcader.enabled = false;
            }
            else
            {
                arcader.enabled = true;
            }
        }

        int idCar = ObscuredPrefs.GetInt("IdCar");
        if (SetCarInfo.isNotNull)
        {
            // Nitro buttons appear only when upgrades use nitro and a nitro id is saved for the
            // current IdCar; -1, the default passed here, means none is saved.
            if (SetCarInfo.obj.useElements.useN2OUpgrade)
            {
                int idNitro = ObscuredPrefs.GetInt("N2OLastId" + idCar, -1);
                if (idNitro != -1)
                {
                    btnN2OIphoneX.SetActive(true);
                    btnN2OIphone.SetActive(true);
                    btnN2OIpad.SetActive(true);
                }
            }
        }

        // Resets the master volume to full before SetSFXVolume applies its own level.
        AudioListener.volume = 1;
        SetSFXVolume.obj.SetNewVolume();

        //skidmarks
        bool skidmark = ObscuredPrefs.GetBool("Skidmark");
        // Skidmarks.obj may be absent, so it is null-checked on both branches.
        if (skidmark)
        {
            if (Skidmarks.obj != null) Skidmarks.obj.gameObject.SetActive(true);
        }
        else
        {
            if (Skidmarks.obj != null) Skidmarks.obj.gameObject.SetActive(false);
        }

        //depth of field
        bool dof = ObscuredPrefs.GetBool("DOF");
        // Depth of field is toggled on the camera picked by changeCamera.obj.idCamera, which must
        // carry a DepthOfField component.
        if (dof)
        {
            changeCamera.obj.cameras[changeCamera.obj.idCamera].gameObject.GetComponent<DepthOfField>().enabled = true;
        }
        else
        {
            changeCamera.obj.cameras[changeCamera.obj.idCamera].gameObject.GetComponent<DepthOfField>().enabled = false;
        }

        //fog
        SetFog(ObscuredPrefs.GetBool("Fog"));

        //vibrate
        bool Vibrate = ObscuredPrefs.GetBool("Vibration");
        if (Vibrate)
        {
            if (Vibration.obj != null)
            {
                Vibration.obj.enabled = true;
            }
        }
        else
        {
            if (Vibration.obj != null)
            {
                Vibration.obj.enabled = false;
            }
        }

        // Control type 1 hides the steering buttons, switches MobileCarController to the
        // accelerometer and turns off the car's smoothInput. Any other value shows the buttons and
        // turns smoothing back on.
        int controlType = ObscuredPrefs.GetInt("IdControl"); //contorlType:ido-0 awake=1
        if (controlType == 1)
        {
            btnLeftIphone.gameObject.SetActive(false);
            btnRightIphone.gameObject.SetActive(false);

            btnLeftIphoneX.gameObject.SetActive(false);
            btnRightIphoneX.gameObject.SetActive(false);

            btnLeftIpad.gameObject.SetActive(false);
            btnRightIpad.gameObject.SetActive(false);
            MobileCarController._accelerometer = true;

            // cambiar control de la velocidad del automatico

            if (CreatePlayer.currentCar != null)
            {
                CreatePlayer.currentCar.GetComponent<CarController>().smoothInput = false;
            }
        }
        else
        {
            btnLeftIphone.gameObject.SetActive(true);
            btnRightIphone.gameObject.SetActive(true);

            btnLeftIphoneX.gameObject.SetActive(true);
            btnRightIphoneX.gameObject.SetActive(true);

            btnLeftIpad.gameObject.SetActive(true);
            btnRightIpad.gameObject.SetActive(true);
            MobileCarController._accelerometer = false;

            // cambiar control de la velocidad del automatico
            if (CreatePlayer.currentCar != null)
            {
                CreatePlayer.currentCar.GetComponent<CarController>().smoothInput = true;
            }
        }

        int gearType = ObscuredPrefs.GetInt("IdChangeGear"); //geartype:ido-0 awake=condition
        // Manual gears, with gear buttons shown, need IdChangeGear 0 and an IdControl other than
        // 0. For example, gear 0 with control 1 is manual, while gear 0 with control 0, or any
        // non-zero gear type, is automatic.
        if (gearType == 0 && controlType != 0)
        {
            Drivetrain.obj.automatic = false;

            btnGearUpIphone.gameObject.SetActive(true);
            btnGearDownIphone.gameObject.SetActive(true);

            btnGearUpIphoneX.gameObject.SetActive(true);
            btnGearDownIphoneX.gameObject.SetActive(true);

            btnGearUpIpad.gameObject.SetActive(true);
            btnGearDownIpad.gameObject.SetActive(true);
        }
        else
        {
            Drivetrain.obj.automatic = true;

            btnGearUpIphone.gameObject.SetActive(false);
            btnGearDownIphone.gameObject.SetActive(false);

            btnGearUpIphoneX.gameObject.SetActive(false);
            btnGearDownIphoneX.gameObject.SetActive(false);

            btnGearUpIpad.gameObject.SetActive(false);
            btnGearDownIpad.gameObject.SetActive(false);
        }

        

        if (MenuSettings.isRecordingSuport)
        {
          
            float recordMode = ObscuredPrefs.GetFloat("RecordMode"); //recordType:ido- 0 awake= other
            
            if (recordMode == 0)
            {
                for (int i = 0; i < everyPlayPanelGo.Length; i++)
                {
                    everyPlayPanelGo[i].SetActive(true);
                }
            }
            else
            {
                for (int i = 0; i < everyPlayPanelGo.Length; i++)
                {
                    everyPlayPanelGo[i].SetActive(false);
                }
            }
        }
       

        // SetEveryPlaySettings runs only while ChangeStateAnimation.initialValue is false; for a
        // non-zero record mode it also starts recording.
        if (ChangeStateAnimation.initialValue == false)
        {
            SetEveryPlaySettings();
        }
    }

    /// <summary>
    /// Acts only in the scene whose build index equals InfoScenes.obj.gameScene, and elsewhere
    /// changes nothing. The Day preference picks the day or night configuration from
    /// EnvironmentSettings.
    /// </summary>
    public void SetFog(bool withFog)
    {
        bool day = ObscuredPrefs.GetBool("Day");
        if (InfoScenes.obj.gameScene == UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex)
        {
            if (withFog)
            {
                if (CreatePlayer.obj.fogGO != null)
                {
                    // Any earlier fog object is destroyed first, so repeated calls do not stack
                    // fog prefabs.
                    Destroy(CreatePlayer.obj.fogGO);
                }
                if (day)
                {
                    // Powerful devices get global render fog with the configured colour and
                    // density. Others get the configured prefab parented to the player car at zero
                    // local position and rotation, so it moves with the car.
                    if (obj.powerfulDevice)
                    {
                        RenderSettings.fog = true;
                        RenderSettings.fogColor = EnvironmentSettings.obj.dayConfiguration.powerfulFogColor;
                        RenderSettings.fogDensity = EnvironmentSettings.obj.dayConfiguration.powerfulFogDensity;
                    }else if (EnvironmentSettings.obj.dayConfiguration.fogPrefab != null)
                    {
                        CreatePlayer.obj.fogGO = Instantiate(EnvironmentSettings.obj.dayConfiguration.fogPrefab);
                        CreatePlayer.obj.fogGO.transform.parent = CreatePlayer.currentCar.transform;
                        CreatePlayer.obj.fogGO.transform.localPosition = Vector3.zero;
                        CreatePlayer.obj.fogGO.transform.localEulerAngles = Vector3.zero;
                    }
                    else
                    {
                        Debug.LogWarning("Fog Prefab is not set");
                    }
                }
                else
                {
                    if (obj.powerfulDevice)
                    {
                        RenderSettings.fog = true;
                        RenderSettings.fogColor = EnvironmentSettings.obj.nightConfiguration.powerfulFogColor;
                        RenderSettings.fogDensity = EnvironmentSettings.obj.nightConfiguration.powerfulFogDensity;
                    }
                    else if (EnvironmentSettings.obj.nightConfiguration.fogPrefab != null)
                    {
                        CreatePlayer.obj.fogGO = Instantiate(EnvironmentSettings.obj.nightConfiguration.fogPrefab);
                        CreatePlayer.obj.fogGO.transform.parent = CreatePlayer.currentCar.transform;
                        CreatePlayer.obj.fogGO.transform.localPosition = Vector3.zero;
                        CreatePlayer.obj.fogGO.transform.localEulerAngles = Vector3.zero;
                    }
                    else
                    {
                        Debug.LogWarning("Fog Prefab is not set");
                    }
                }
            }
            else
            {
                // Turning fog off clears both forms: the car-attached prefab and the
                // render-settings fog.
                if (CreatePlayer.obj.fogGO != null)
                {
                    Destroy(CreatePlayer.obj.fogGO);
                }
                RenderSettings.fog = false;
            }
        }
    }

    /// <summary>
    /// Record mode 0 shows the recording panels. Any other value hides them, starts or resumes
    /// recording through a new MyEveryPlay, and marks StartRecording.isExistVideo.
    /// </summary>
    public void SetEveryPlaySettings()
    {
        if (MenuSettings.isRecordingSuport)
        {
            float recordMode = ObscuredPrefs.GetFloat("RecordMode"); //recordType:ido- 0 awake= other

            if (recordMode == 0)
            {
                for (int i = 0; i < everyPlayPanelGo.Length; i++)
                {
                    everyPlayPanelGo[i].SetActive(true);
                }
               
            }
            else
            {
                for (int i = 0; i < everyPlayPanelGo.Length; i++)
                {
                    everyPlayPanelGo[i].SetActive(false);
                }
                MyEveryPlay everyPlay = new MyEveryPlay();
                everyPlay.StartOrResumeEveryPlay();
                StartRecording.isExistVideo = true;
            }
        }
    }
}
