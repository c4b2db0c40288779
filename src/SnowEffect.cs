/// <summary>
/// Particle effect type with nothing beyond its ParticleEffect base.
/// </summary>
public class SnowEffect : ParticleEffect<SnowEffect>
{
}
