public class NodeGraphicsPool : ComponentPool<GridNodeGraphics>
{
}
