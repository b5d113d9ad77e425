// Working replacement for Libronix.Utility event helpers (outside code that can't be had): GenericEventArgs, Raise, NotifyPropertyChangedBase, ExpressionUtility.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Libronix.Utility
{
	public class GenericEventArgs<T> : EventArgs
	{
		public GenericEventArgs(T value) => Value = value;

		public T Value { get; }
	}

	public static class EventHandlerUtility
	{
		public static void Raise<T>(this EventHandler<T> handler, object sender, T e) => handler?.Invoke(sender, e);
	}

	public abstract class NotifyPropertyChangedBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	public static class ExpressionUtility
	{
		public static string GetPropertyName<TSource, TValue>(Expression<Func<TSource, TValue>> expression) => ((MemberExpression) expression.Body).Member.Name;
	}
}
