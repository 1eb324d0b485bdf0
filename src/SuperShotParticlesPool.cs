public class SuperShotParticlesPool : ComponentPool<SuperShotParticles>
{
}
