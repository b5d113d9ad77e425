// Stand-in for Xamarin.Android's Java.Lang (Object, Class and boxed values): plain .NET objects, no Java VM.
using System;
using Android.Runtime;

namespace Java.Lang
{
	public class Object : IJavaObject
	{
		/// <summary>
		/// Each read makes a new Class, and Class keeps reference equality, so two reads never
		/// compare equal, unlike Java, where getClass gives one object per class.
		/// </summary>
		public Class Class => new Class(GetType());

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// This stub has nothing to release, where Xamarin.Android's Dispose frees the object's
		/// handle to its Java peer.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		public override bool Equals(object obj) => obj is Object other && Equals(other);

		public virtual bool Equals(Object obj) => ReferenceEquals(this, obj);

		public override int GetHashCode() => base.GetHashCode();

		public static implicit operator Object(string value) => value == null ? null : new String(value);
		public static implicit operator Object(int value) => new Integer(value);
		public static implicit operator Object(long value) => new Long(value);
		public static implicit operator Object(bool value) => new Boolean(value);
	}

	public sealed class Class : Object
	{
		public Class(Type type) => m_type = type;

		public static Class FromType(Type type) => new Class(type);

		public Type Type => m_type;

		public string CanonicalName
		{
			get
			{
				var register = (RegisterAttribute) Attribute.GetCustomAttribute(m_type, typeof(RegisterAttribute), false);
				if (register != null)
					return register.Name.Replace('/', '.');
				return (m_type.Namespace == null ? "" : m_type.Namespace.ToLowerInvariant() + ".") + m_type.Name;
			}
		}

		readonly Type m_type;
	}

	public sealed class String : Object
	{
		public String(string value) => m_value = value;

		public static string ValueOf(int value) => value.ToString(System.Globalization.CultureInfo.InvariantCulture);

		public override string ToString() => m_value;
		public override bool Equals(Object obj) => obj is String other && other.m_value == m_value;
		public override int GetHashCode() => m_value.GetHashCode();

		readonly string m_value;
	}

	public sealed class Integer : Object
	{
		public Integer(int value) => m_value = value;

		public static Integer ValueOf(int value) => new Integer(value);

		public int IntValue() => m_value;

		public override string ToString() => m_value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		public override bool Equals(Object obj) => obj is Integer other && other.m_value == m_value;
		public override int GetHashCode() => m_value;

		readonly int m_value;
	}

	public sealed class Long : Object
	{
		public Long(long value) => m_value = value;

		public long LongValue() => m_value;

		public override string ToString() => m_value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		public override bool Equals(Object obj) => obj is Long other && other.m_value == m_value;
		public override int GetHashCode() => m_value.GetHashCode();

		readonly long m_value;
	}

	public sealed class Boolean : Object
	{
		public Boolean(bool value) => m_value = value;

		public bool BooleanValue() => m_value;

		public override string ToString() => m_value ? "true" : "false";
		public override bool Equals(Object obj) => obj is Boolean other && other.m_value == m_value;
		public override int GetHashCode() => m_value.GetHashCode();

		readonly bool m_value;
	}

	public class Exception : System.Exception
	{
		public Exception()
		{
		}

		public Exception(string message)
			: base(message)
		{
		}
	}
}
