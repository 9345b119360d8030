/*
 * Adapts a generic enumerator of string-keyed JsonData pairs to the non-generic
 * IDictionaryEnumerator interface, so callers expecting DictionaryEntry items walk the pairs in
 * the wrapped enumerator's order; every member forwards to that enumerator.
 */
using System.Collections;
using System.Collections.Generic;

namespace LitJson
{
	internal class OrderedDictionaryEnumerator : IEnumerator, IDictionaryEnumerator
	{
		IEnumerator<KeyValuePair<string, JsonData>> list_enumerator;

		public object Current
		{
			get
			{
				// Builds and boxes a fresh DictionaryEntry on each read.
				return Entry;
			}
		}

		public DictionaryEntry Entry
		{
			get
			{
				KeyValuePair<string, JsonData> curr = list_enumerator.Current;
				return new DictionaryEntry(curr.Key, curr.Value);
			}
		}

		public object Key
		{
			get { return list_enumerator.Current.Key; }
		}

		public object Value
		{
			get { return list_enumerator.Current.Value; }
		}

		public OrderedDictionaryEnumerator(IEnumerator<KeyValuePair<string, JsonData>> enumerator)
		{
			list_enumerator = enumerator;
		}

		public bool MoveNext()
		{
			return list_enumerator.MoveNext();
		}

		public void Reset()
		{
			list_enumerator.Reset();
		}
	}

}
