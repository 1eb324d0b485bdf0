public class OpponentNormalAppearancePool : AppearancePool
{
}
