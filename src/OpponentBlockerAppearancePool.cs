public class OpponentBlockerAppearancePool : AppearancePool
{
}
