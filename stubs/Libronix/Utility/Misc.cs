// Working replacement for small Libronix.Utility types (outside code that can't be had): StringSegment, KeepAliveScope, ThrowOnError, FileUtility.
using System;
using System.IO;
using System.Text;

namespace Libronix.Utility
{
	public readonly struct StringSegment
	{
		public StringSegment(string source, int offset, int length)
		{
			Source = source;
			Offset = offset;
			Length = length;
		}

		public string Source { get; }
		public int Offset { get; }
		public int Length { get; }

		public void AppendToStringBuilder(StringBuilder builder) => builder.Append(Source, Offset, Length);

		public override string ToString() => Source.Substring(Offset, Length);
	}

	public sealed class KeepAliveScope : IDisposable
	{
		public KeepAliveScope(object target) => m_target = target;

		public void Dispose() => GC.KeepAlive(m_target);

		private readonly object m_target;
	}

	public enum ThrowOnError
	{
		False,
		True,
	}

	public static class FileUtility
	{
		public static bool TryDelete(string path)
		{
			try
			{
				File.Delete(path);
				return true;
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				return false;
			}
		}
	}
}

// src imports these namespaces without using a type from them: one empty type each lets the using directives compile.
namespace Libronix.Utility.Collections
{
	public static class CollectionsNamespace
	{
	}
}

namespace Libronix.Utility.Parsers
{
	public static class ParsersNamespace
	{
	}
}
