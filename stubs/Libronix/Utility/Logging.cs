// Working replacement for Libronix.Utility.Logging (outside code that can't be had): named loggers writing to the console and Trace.
using System;
using System.Diagnostics;
using System.Globalization;

namespace Libronix.Utility.Logging
{
	public static class LogManager
	{
		public static Logger GetLogger(string name) => new Logger(name);
	}

	public sealed class Logger
	{
		public Logger(string name) => Name = name;

		public string Name { get; }

		public void Debug(string format, params object[] args) => Write("DEBUG", null, format, args);
		public void Info(string format, params object[] args) => Write("INFO", null, format, args);
		public void Warn(string format, params object[] args) => Write("WARN", null, format, args);
		public void Warn(Exception exception, string format, params object[] args) => Write("WARN", exception, format, args);
		public void Error(string format, params object[] args) => Write("ERROR", null, format, args);
		public void Error(Exception exception, string format, params object[] args) => Write("ERROR", exception, format, args);

		private void Write(string level, Exception exception, string format, object[] args)
		{
			string message = args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
			string line = level + " " + Name + ": " + message + (exception == null ? "" : " " + exception);
			Console.WriteLine(line);
			Trace.WriteLine(line);
		}
	}
}
