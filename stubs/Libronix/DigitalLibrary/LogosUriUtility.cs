// Working replacement for Libronix.DigitalLibrary's logosres: URIs (outside code that can't be had): the URI of a saved position in a resource.
using System;

namespace Libronix.DigitalLibrary
{
	public static class LogosUriUtility
	{
		public static Uri CreateLogosResUri(string resourceId, string savedResourcePosition) =>
			new Uri("logosres:" + Uri.EscapeDataString(resourceId) + (savedResourcePosition == null ? "" : ";pos=" + Uri.EscapeDataString(savedResourcePosition)));
	}
}
