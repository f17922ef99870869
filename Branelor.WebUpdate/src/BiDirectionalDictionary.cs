/*
 * Keeps a one-to-one mapping in two dictionaries, so lookups work from key to value and from value
 * to key.
 */
using System.Collections.Generic;

namespace Branelor.Tools
{
	public class BiDirectionalDictionary<TKey, TValue>
	{
		private readonly Dictionary<TKey, TValue> values = new Dictionary<TKey, TValue>();
		private readonly Dictionary<TValue, TKey> keys = new Dictionary<TValue, TKey>();

		/// <summary>
		/// A duplicate key or a duplicate value makes Dictionary.Add throw ArgumentException.
		/// </summary>
		public void Add(TKey key, TValue value)
		{
			values.Add(key, value);
			keys.Add(value, key);
		}

		public bool TryGetValue(TKey key, out TValue value)
		{
			return values.TryGetValue(key, out value);
		}

		public bool TryGetKey(TValue value, out TKey key)
		{
			return keys.TryGetValue(value, out key);
		}
	}
}
