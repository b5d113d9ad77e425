// Working replacement for MvvmCross's IoC (outside code that can't be had): the static Mvx container — singletons, lazy singletons, types built per Resolve with constructor injection, and callbacks waiting for a registration.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Platform
{
	public static class Mvx
	{
		public static void RegisterSingleton<TInterface>(TInterface instance) => Register(typeof(TInterface), () => instance);

		public static void RegisterSingleton<TInterface>(Func<TInterface> constructor) => RegisterLazy(typeof(TInterface), () => constructor());

		public static void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor) => RegisterLazy(typeof(TInterface), () => constructor());

		public static void LazyConstructAndRegisterSingleton<TInterface, TType>()
			where TType : TInterface => RegisterLazy(typeof(TInterface), () => Construct(typeof(TType)));

		public static void RegisterType<TInterface, TType>()
			where TType : TInterface => Register(typeof(TInterface), () => Construct(typeof(TType)));

		public static T Resolve<T>() => (T) Resolve(typeof(T));

		public static bool TryResolve<T>(out T resolved)
		{
			var resolver = GetResolver(typeof(T));
			resolved = resolver == null ? default : (T) resolver();
			return resolver != null;
		}

		public static bool CanResolve<T>() => GetResolver(typeof(T)) != null;

		public static void CallbackWhenRegistered<T>(Action<T> action)
		{
			lock (s_lock)
			{
				if (!s_resolvers.ContainsKey(typeof(T)))
				{
					if (!s_waiters.TryGetValue(typeof(T), out var waiters))
						s_waiters.Add(typeof(T), waiters = new List<Action>());
					waiters.Add(() => action(Resolve<T>()));
					return;
				}
			}
			action(Resolve<T>());
		}

		private static void Register(Type type, Func<object> resolver)
		{
			List<Action> waiters;
			lock (s_lock)
			{
				s_resolvers[type] = resolver;
				if (!s_waiters.Remove(type, out waiters))
					return;
			}
			foreach (var waiter in waiters)
				waiter();
		}

		private static void RegisterLazy(Type type, Func<object> constructor)
		{
			object instance = null;
			var gate = new object();
			Register(type, () =>
			{
				lock (gate)
					return instance ??= constructor();
			});
		}

		private static Func<object> GetResolver(Type type)
		{
			lock (s_lock)
				return s_resolvers.GetValueOrDefault(type);
		}

		private static object Resolve(Type type)
		{
			var resolver = GetResolver(type) ?? throw new MvxException("Failed to resolve type " + type.FullName);
			return resolver();
		}

		private static object Construct(Type type)
		{
			var constructor = type.GetConstructors().OrderByDescending(x => x.GetParameters().Length).First();
			var arguments = constructor.GetParameters().Select(x => Resolve(x.ParameterType)).ToArray();
			return constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}

		private static readonly object s_lock = new object();
		private static readonly Dictionary<Type, Func<object>> s_resolvers = new Dictionary<Type, Func<object>>();
		private static readonly Dictionary<Type, List<Action>> s_waiters = new Dictionary<Type, List<Action>>();
	}
}
