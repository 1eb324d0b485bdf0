public class PlayerBlockerAppearancePool : AppearancePool
{
}
