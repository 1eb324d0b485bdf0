using RenvaTra.ProgrammableResource;

public class SuperShotParticlesPool : PRPool<SuperShotParticles>
{
	public override void OnReturnedToPool(SuperShotParticles pInstance)
	{
		pInstance.gameObject.SetActive(false);
		pInstance.transform.parent = poolHome.transform;
	}

	public override void OnFetchedFromPool(SuperShotParticles pInstance)
	{
		pInstance.gameObject.SetActive(true);
	}

	protected override void OnPoolCreated()
	{
	}
}
