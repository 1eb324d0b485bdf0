public class InteractionArrowPool : ComponentPool<InteractionArrow>
{
}
