using RenvaTra.ProgrammableResource;

public class NodeGraphicsPool : PRPool<GridNodeGraphics>
{
	public override void OnReturnedToPool(GridNodeGraphics pInstance)
	{
		pInstance.gameObject.SetActive(false);
		pInstance.transform.parent = poolHome.transform;
	}

	public override void OnFetchedFromPool(GridNodeGraphics pInstance)
	{
		pInstance.gameObject.SetActive(true);
	}

	protected override void OnPoolCreated()
	{
	}
}
