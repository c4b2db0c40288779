// Plain stand-in for the Unity engine's ParticleSystem (not the engine's code): it counts what it emits and draws nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public int particleCount;

        public void Emit(int count)
        {
            particleCount += count;
        }
    }
}
