/*
 * Alternately pulses blue and red police lights by setting each material's _Intensity and its lens
 * flare's brightness. Start caches both materials by slot index, and OnEnable turns the flares on.
 * Each Update advances one half-cycle of length duration, ramping blue up on step 0 and red down
 * on step 1.
 */
using UnityEngine;

public class PoliceFlasher : MonoBehaviour
{
    public static PoliceFlasher obj;
    public MeshRenderer policeBody;
    public Material blueMaterial;
    public Material redMaterial;
    public int blueMaterialId;
    public int redMaterialId;
    public LensFlare blueFlares;
    public LensFlare redFlares;

    [HideInInspector] public float seconds = 0;
    [HideInInspector] public int step = 0;
    public float duration = 0.4f;
    public float minIntensity;
    public float maxIntensity = 0.5f;
    public float minBrightness;
    public float maxBrightness = 6;

    void Awake()
    {
        obj = this;
    }

    void Start()
    {
        blueMaterial = policeBody.materials[blueMaterialId];
        redMaterial = policeBody.materials[redMaterialId];
    }

    void OnEnable()
    {
        blueFlares.gameObject.SetActive(true);
        redFlares.gameObject.SetActive(true);
    }

    void Update()
    {
        seconds += Time.deltaTime;
        // InverseLerp clamps to 0..1, so with duration 0.4 and seconds 0.1 this gives 0.25, and
        // brightness with min 0 and max 6 is 1.5.
        float percentageOfLife = Mathf.InverseLerp(0, duration, seconds);

        float brightness = Mathf.Lerp(minBrightness, maxBrightness, percentageOfLife);
        float intensity = Mathf.Lerp(minIntensity, maxIntensity, percentageOfLife);

        float invertedBrightness = Mathf.Lerp(maxBrightness, minBrightness, percentageOfLife);
        float invertedIntensity = Mathf.Lerp(maxIntensity, minIntensity, percentageOfLife);

        // Only one colour changes per step and the other keeps its last value, so blue ends each
        // step at max and red at min.
        if(step == 0)
        {
            blueMaterial.SetFloat("_Intensity", intensity);
            blueFlares.brightness = brightness;
        }
        else
        {
            redMaterial.SetFloat("_Intensity", invertedIntensity);
            redFlares.brightness = invertedBrightness;
        }

        if (seconds >= duration)
        {
            seconds = 0;
            if (step == 0)
                step = 1;
            else
                step = 0;
        }
    }
}
