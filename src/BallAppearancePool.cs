public class BallAppearancePool : ComponentPool<BallAppearance>
{
}
