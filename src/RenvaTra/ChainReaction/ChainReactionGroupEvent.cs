using System.Collections.Generic;

namespace RenvaTra.ChainReaction
{
	public class ChainReactionGroupEvent : IChainReactionEvent
	{
		protected ChainReactionEventList eventList = new ChainReactionEventList();

		List<IChainReactionEvent> _running = new List<IChainReactionEvent>();

		public ITimeProvider timeProvider { get; set; }

		public void Add(IChainReactionEvent pEvent)
		{
			eventList.Add(pEvent);
		}

		public void Begin()
		{
			_running.Clear();
			foreach (IChainReactionEvent e in eventList)
			{
				e.timeProvider = timeProvider;
				e.Begin();
				_running.Add(e);
			}
		}

		public void Update()
		{
			for (int i = 0; i < _running.Count; i++)
			{
				IChainReactionEvent e = _running[i];
				e.Update();
				if (e.CheckComplete())
				{
					e.End();
					_running.RemoveAt(i--);
				}
			}
		}

		public bool CheckComplete()
		{
			return _running.Count == 0;
		}

		public void End()
		{
		}
	}
}
