// Stand-in for the Java host's bound API: packages src/ imports without calling a type of them.
namespace Com.Logos.Commonlogos.Notes
{
	public static class Package
	{
	}
}

namespace Com.Logos.Linguisticsupport
{
	public static class Package
	{
	}
}
