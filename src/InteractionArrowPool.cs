using RenvaTra.ProgrammableResource;

public class InteractionArrowPool : PRPool<InteractionArrow>
{
	public override void OnReturnedToPool(InteractionArrow pInstance)
	{
		pInstance.gameObject.SetActive(false);
		pInstance.transform.parent = poolHome.transform;
	}

	public override void OnFetchedFromPool(InteractionArrow pInstance)
	{
		pInstance.gameObject.SetActive(true);
	}

	protected override void OnPoolCreated()
	{
	}
}
