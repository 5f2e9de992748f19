// Stand-in for the vehicle physics package's CarDynamics: holds the surface materials and their particle emitters.
using System;
using UnityEngine;

public class CarDynamics : MonoBehaviour
{
    [Serializable]
    public class SurfaceMaterial
    {
        public ParticleEmitter particleEmiter;
    }

    public SurfaceMaterial[] physicMaterials = new SurfaceMaterial[0];
}
