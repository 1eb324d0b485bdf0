public abstract class AppearancePool : ComponentPool<CharacterAppearance>
{
}
