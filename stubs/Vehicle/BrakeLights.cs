// Stand-in for the vehicle physics package's BrakeLights: holds the head light parts the game recolours.
using UnityEngine;

public class BrakeLights : MonoBehaviour
{
    public Material headLightMaterial;
    public LensFlare[] headLightsFlare = new LensFlare[0];
    public GameObject spotlightGO;
    public bool withBrakeLightFlare;
}
