using RenvaTra.ProgrammableResource;

public class BallAppearancePool : PRPool<BallAppearance>
{
	public override void OnReturnedToPool(BallAppearance pInstance)
	{
		pInstance.gameObject.SetActive(false);
		pInstance.transform.parent = poolHome.transform;
	}

	public override void OnFetchedFromPool(BallAppearance pInstance)
	{
		pInstance.gameObject.SetActive(true);
	}

	protected override void OnPoolCreated()
	{
	}
}
