namespace RenvaTra.ChainReaction
{
	public interface IChainReactionEvent
	{
		ITimeProvider timeProvider { get; set; }

		void Begin();

		void Update();

		bool CheckComplete();

		void End();
	}
}
