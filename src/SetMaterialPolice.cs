/*
 * Swaps three material slots on a police mesh at Start for configured fog-light and flasher
 * materials, setting the fog light to half intensity and both flashers to zero.
 */
using UnityEngine;

public class SetMaterialPolice : MonoBehaviour
{
    /// <summary>
    /// Pairs each replacement material with the mesh slot index it goes into.
    /// </summary>
    [System.Serializable]
    public class MaterialPolice
    {
        public int fogLightMaterialId;
        public Material fogLightMaterial;
        public int blueFlasherMaterialId;
        public Material blueFlasherMaterial;
        public int redFlasherMaterialId;
        public Material redFlasherMaterial;
    }

    public MaterialPolice materialPolice;
    public FogLight fogLight;
    public PoliceFlasher policeFlasher;
    public MeshRenderer policeMesh;
    public static int policeCount = 0;

    void Start()
    {
        Material[] materials = policeMesh.materials;
        int fogLightMaterialId = materialPolice.fogLightMaterialId;
        materials[fogLightMaterialId] = materialPolice.fogLightMaterial;
        materials[fogLightMaterialId].SetFloat("_Intensity", 0.5f);

        int blueIdFlasher = materialPolice.blueFlasherMaterialId;
        materials[blueIdFlasher] = materialPolice.blueFlasherMaterial;
        materials[blueIdFlasher].SetFloat("_Intensity", 0f);

        int redIdFlasher = materialPolice.redFlasherMaterialId;
        materials[redIdFlasher] = materialPolice.redFlasherMaterial;
        materials[redIdFlasher].SetFloat("_Intensity", 0f);
        // The materials getter returns a copy of the array, so the edited array must be assigned
        // back for the renderer to use it.
        policeMesh.materials = materials;
    }
    
    void Update()
    {
        
    }


}
