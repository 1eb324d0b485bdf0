public class PlayerNormalAppearancePool : AppearancePool
{
}
