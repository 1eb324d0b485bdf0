using RenvaTra.ProgrammableResource;

public abstract class AppearancePool : PRPool<CharacterAppearance>
{
	public override void OnReturnedToPool(CharacterAppearance pInstance)
	{
		pInstance.gameObject.SetActive(false);
		pInstance.transform.parent = poolHome.transform;
	}

	public override void OnFetchedFromPool(CharacterAppearance pInstance)
	{
		pInstance.gameObject.SetActive(true);
	}

	protected override void OnPoolCreated()
	{
	}
}

public class PlayerNormalAppearancePool : AppearancePool {}
public class PlayerBlockerAppearancePool : AppearancePool {}
public class PlayerDribblerAppearancePool : AppearancePool {}
public class PlayerStaticAppearancePool : AppearancePool {}
public class OpponentNormalAppearancePool : AppearancePool {}
public class OpponentBlockerAppearancePool : AppearancePool {}
public class OpponentTurretAppearancePool : AppearancePool {}
public class OpponentStaticAppearancePool : AppearancePool {}
