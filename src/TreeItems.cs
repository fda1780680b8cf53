/*
 * Lets a List of one concrete tree item type be handed out wherever an IList<ITreeItem> is
 * expected, as with DataModul.EmptyList. Each interface member forwards to the typed list. Items
 * that are not of type T are silently dropped by Add, Insert and the indexer setter, while IndexOf
 * returns -1 and Contains and Remove return false for them.
 */
namespace Gefaehrdungskatalog
	{
	using System;
	using System.Collections.Generic;
	using Android.Graphics.Drawables;

	public class TreeItems<T> : List<T>, IList<ITreeItem>
		where T : ITreeItem
		{
		int IList<ITreeItem>.IndexOf(ITreeItem item)
			{
			if (item is T)
				return IndexOf((T)item);
			return -1;
			}

		void IList<ITreeItem>.Insert(int index, ITreeItem item)
			{
			if (item is T)
				Insert(index, (T)item);
			}

		void IList<ITreeItem>.RemoveAt(int index)
			{
			RemoveAt(index);
			}

		ITreeItem IList<ITreeItem>.this[int index]
			{
			get
				{
				return this[index];
				}
			set
				{
				if (value is T)
					this[index] = (T)value;
				}
			}

		int ICollection<ITreeItem>.Count
			{
			get
				{
				return Count;
				}
			}

		bool ICollection<ITreeItem>.IsReadOnly
			{
			get
				{
				return false;
				}
			}

		void ICollection<ITreeItem>.Add(ITreeItem item)
			{
			if (item is T)
				Add((T)item);
			}

		void ICollection<ITreeItem>.Clear()
			{
			Clear();
			}

		bool ICollection<ITreeItem>.Contains(ITreeItem item)
			{
			return (item is T && Contains((T)item));
			}

		void ICollection<ITreeItem>.CopyTo(ITreeItem[] array, int arrayIndex)
			{
			int j, p = Math.Min(array.Length - arrayIndex, Count);
			if (p > 0)
				{
				p += arrayIndex;
				j = arrayIndex;
				foreach (var i in this)
					{
					array[j] = i;
					if (j >= p)
						break;
					j++;
					}
				}
			}

		bool ICollection<ITreeItem>.Remove(ITreeItem item)
			{
			return (item is T && Remove((T)item));
			}

		/// <summary>
		/// Yields the list's own elements one by one as ITreeItem; changing the list during
		/// enumeration throws, as with List&lt;T&gt;.
		/// </summary>
		IEnumerator<ITreeItem> IEnumerable<ITreeItem>.GetEnumerator()
			{
			foreach (var i in this)
				yield return i;
			}
		}
	}
