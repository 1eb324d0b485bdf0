namespace RenvaTra.ChainReaction
{
	public class ChainReactionDelayEvent : IChainReactionEvent
	{
		float _time;
		float _start;

		public ChainReactionDelayEvent(float pTime)
		{
			_time = pTime;
		}

		public ITimeProvider timeProvider { get; set; }

		public void Begin()
		{
			_start = timeProvider.Now();
		}

		public void Update()
		{
		}

		public bool CheckComplete()
		{
			return timeProvider.Now() - _start >= _time;
		}

		public void End()
		{
		}
	}
}
