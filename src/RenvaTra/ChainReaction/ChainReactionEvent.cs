using System;

namespace RenvaTra.ChainReaction
{
	public class ChainReactionEvent : IChainReactionEvent
	{
		public Action OnBegin;
		public Action OnUpdate;
		public Action OnEnd;
		public Func<bool> OnCheckComplete;

		public ITimeProvider timeProvider { get; set; }

		public void Begin()
		{
			if (OnBegin != null)
				OnBegin();
		}

		public void Update()
		{
			if (OnUpdate != null)
				OnUpdate();
		}

		public bool CheckComplete()
		{
			return OnCheckComplete == null || OnCheckComplete();
		}

		public void End()
		{
			if (OnEnd != null)
				OnEnd();
		}
	}
}
