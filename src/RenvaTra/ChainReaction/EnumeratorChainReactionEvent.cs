using System.Collections;

namespace RenvaTra.ChainReaction
{
	public class EnumeratorChainReactionEvent : IChainReactionEvent
	{
		IEnumerator _enumerator;
		IChainReactionEvent _child;
		bool _done;

		public EnumeratorChainReactionEvent(IEnumerator pEnumerator)
		{
			_enumerator = pEnumerator;
		}

		public ITimeProvider timeProvider { get; set; }

		public void Begin()
		{
			Advance();
		}

		public void Update()
		{
			if (_child != null)
			{
				_child.Update();
				if (!_child.CheckComplete())
					return;
				_child.End();
			}

			Advance();
		}

		void Advance()
		{
			_child = null;
			if (_done || !_enumerator.MoveNext())
			{
				_done = true;
				return;
			}

			_child = _enumerator.Current as IChainReactionEvent;
			if (_child != null)
			{
				_child.timeProvider = timeProvider;
				_child.Begin();
			}
		}

		public bool CheckComplete()
		{
			return _done;
		}

		public void End()
		{
		}
	}
}
