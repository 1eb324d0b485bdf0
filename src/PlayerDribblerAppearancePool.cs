public class PlayerDribblerAppearancePool : AppearancePool
{
}
