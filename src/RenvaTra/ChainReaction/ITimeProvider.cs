namespace RenvaTra.ChainReaction
{
	public interface ITimeProvider
	{
		float Now();
	}
}
