public abstract class AppearancePool : ComponentPool<CharacterAppearance>
{
}

public class PlayerNormalAppearancePool : AppearancePool {}
public class PlayerBlockerAppearancePool : AppearancePool {}
public class PlayerDribblerAppearancePool : AppearancePool {}
public class PlayerStaticAppearancePool : AppearancePool {}
public class OpponentNormalAppearancePool : AppearancePool {}
public class OpponentBlockerAppearancePool : AppearancePool {}
public class OpponentTurretAppearancePool : AppearancePool {}
public class OpponentStaticAppearancePool : AppearancePool {}
