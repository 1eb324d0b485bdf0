public class PlayerStaticAppearancePool : AppearancePool
{
}
