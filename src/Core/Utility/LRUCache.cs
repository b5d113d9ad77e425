/*
 * A dictionary maps each key to its node in a list ordered from most to least recently used, so
 * lookup, move-to-front and tail eviction take constant time. One lock guards both.
 */
using System.Collections.Generic;

namespace Torbevex.ReaderApp.Core.Utility.LRUCache
{
	/// <summary>
	/// A thread-safe cache that holds at most a fixed number of entries, dropping the least recently used one first.
	/// </summary>
	public sealed class LRUCache<TKey, TValue>
	{
		public LRUCache(int capacity)
		{
			m_capacity = capacity;
			m_nodes = new Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>>();
			m_order = new LinkedList<KeyValuePair<TKey, TValue>>();
		}

		public void Add(TKey key, TValue value)
		{
			lock (m_lock)
			{
				// Re-adding a key moves it to the front with the new value and evicts nothing.
				if (m_nodes.TryGetValue(key, out var existing))
				{
					m_order.Remove(existing);
				}
				else if (m_nodes.Count >= m_capacity)
				{
					// Example with capacity 2: add A, add B, Get A, add C. B is now at the tail
					// and is dropped.
					m_nodes.Remove(m_order.Last.Value.Key);
					m_order.RemoveLast();
				}

				m_nodes[key] = m_order.AddFirst(new KeyValuePair<TKey, TValue>(key, value));
			}
		}

		public TValue Get(TKey key)
		{
			lock (m_lock)
			{
				// A missing key gives default(TValue), which looks the same as a stored default.
				if (!m_nodes.TryGetValue(key, out var node))
					return default(TValue);

				m_order.Remove(node);
				m_order.AddFirst(node);
				return node.Value.Value;
			}
		}

		readonly object m_lock = new object();
		readonly int m_capacity;
		readonly Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>> m_nodes;
		readonly LinkedList<KeyValuePair<TKey, TValue>> m_order;
	}
}
