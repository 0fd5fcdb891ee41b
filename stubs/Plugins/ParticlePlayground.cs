// Stand-in for the Particle Playground plug-in's particle, which its delegate names.
namespace ParticlePlayground
{
    public class PlaygroundEventParticle
    {
    }
}
