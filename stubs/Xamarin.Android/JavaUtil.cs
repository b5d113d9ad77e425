// Stand-in for Xamarin.Android's Java.Util collections: a plain in-memory list of Java objects.
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Object = Java.Lang.Object;

namespace Java.Util
{
	public interface IIterator : IJavaObject
	{
		bool HasNext { get; }
		Object Next();
	}

	public interface IIterable : IJavaObject, IEnumerable
	{
		IIterator Iterator();
	}

	public interface ICollection : IIterable
	{
		bool Add(Object item);
		int Size();
	}

	public interface IList : ICollection
	{
		Object Get(int index);
	}

	public class ArrayList : Object, IList
	{
		public ArrayList()
		{
		}

		public ArrayList(int capacity) => m_items = new List<Object>(capacity);

		public ArrayList(IEnumerable items)
		{
			foreach (object item in items)
				m_items.Add(ToJava(item));
		}

		public virtual bool Add(Object item)
		{
			m_items.Add(item);
			return true;
		}

		public int Size() => m_items.Count;

		public Object Get(int index) => m_items[index];

		public IIterator Iterator() => new Iter(m_items.GetEnumerator());

		public bool Contains(Object item) => m_items.Contains(item);

		// Enumerating gives Java strings as .NET strings, as Xamarin's Java collections do.
		public IEnumerator GetEnumerator()
		{
			foreach (var item in m_items)
				yield return item is Lang.String s ? (object) s.ToString() : item;
		}

		static Object ToJava(object item) => item switch
		{
			string s => s,
			int i => i,
			long l => l,
			bool b => b,
			_ => (Object) item,
		};

		sealed class Iter : Object, IIterator
		{
			public Iter(List<Object>.Enumerator enumerator)
			{
				m_enumerator = enumerator;
				m_hasNext = m_enumerator.MoveNext();
			}

			public bool HasNext => m_hasNext;

			public Object Next()
			{
				// Past the end this gives null, where Java's Iterator.next throws
				// NoSuchElementException.
				var current = m_enumerator.Current;
				m_hasNext = m_enumerator.MoveNext();
				return current;
			}

			List<Object>.Enumerator m_enumerator;
			bool m_hasNext;
		}

		readonly List<Object> m_items = new List<Object>();
	}

	public class EnumSet : ArrayList
	{
		/// <summary>
		/// This stub ignores the class argument, where Java's EnumSet rejects added elements of
		/// another enum type.
		/// </summary>
		public static EnumSet NoneOf(Lang.Class type) => new EnumSet();

		public static EnumSet AllOf(Lang.Class type)
		{
			var set = new EnumSet();
			foreach (var field in type.Type.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
			{
				if (field.FieldType == type.Type)
					set.Add((Object) field.GetValue(null));
			}
			foreach (var property in type.Type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
			{
				if (property.PropertyType == type.Type && property.GetIndexParameters().Length == 0)
					set.Add((Object) property.GetValue(null));
			}
			return set;
		}

		public override bool Add(Object item)
		{
			// Items stay in insertion order here, where Java's EnumSet iterates in declaration
			// order.
			return !Contains(item) && base.Add(item);
		}
	}
}
