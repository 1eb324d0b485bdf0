public class OpponentStaticAppearancePool : AppearancePool
{
}
