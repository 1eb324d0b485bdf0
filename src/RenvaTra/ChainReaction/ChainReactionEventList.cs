using System;
using System.Collections;
using System.Collections.Generic;

namespace RenvaTra.ChainReaction
{
	public class ChainReactionEventList : IEnumerable<IChainReactionEvent>, IDisposable
	{
		List<IChainReactionEvent> _events = new List<IChainReactionEvent>();
		int _index = -1;

		public IChainReactionEvent current
		{
			get { return _index >= 0 && _index < _events.Count ? _events[_index] : null; }
		}

		public int Count
		{
			get { return _events.Count; }
		}

		public void Add(IChainReactionEvent pEvent)
		{
			_events.Add(pEvent);
		}

		public void Next()
		{
			_index++;
		}

		public void Clear()
		{
			_events.Clear();
			_index = -1;
		}

		public void Dispose()
		{
			Clear();
		}

		public IEnumerator<IChainReactionEvent> GetEnumerator()
		{
			return _events.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
