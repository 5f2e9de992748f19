// Stand-in for Unity's legacy ParticleEmitter (the type of CarDynamics' surface emitters): no particles are made,
// so clearing them does nothing.
namespace UnityEngine
{
    public partial class ParticleEmitter : Component
    {
        public void ClearParticles()
        {
        }
    }
}
