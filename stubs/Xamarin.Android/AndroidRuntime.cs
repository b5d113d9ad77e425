// Stand-in for Xamarin.Android's Android.Runtime (Register, IJavaObject, JavaCast): plain .NET, no Java VM.
using System;

namespace Android.Runtime
{
	public interface IJavaObject : IDisposable
	{
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name) => Name = name;

		public string Name { get; }
	}

	public static class Extensions
	{
		/// <summary>
		/// This is a plain cast that throws unless the object already is a T, where Xamarin's
		/// JavaCast converts through the Java peer.
		/// </summary>
		public static T JavaCast<T>(this IJavaObject instance) where T : class, IJavaObject => (T) instance;
	}
}
