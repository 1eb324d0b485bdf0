public class OpponentTurretAppearancePool : AppearancePool
{
}
