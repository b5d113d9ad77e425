// Working replacement for Torbevex.NotesApi.Core (outside code that can't be had): milestone data built from a resource's indexed references.
using System.Collections.Generic;
using System.Linq;

namespace Torbevex.NotesApi.Core
{
	public sealed class MilestonesDataBuilder
	{
		public void AddReference(int offset, int length, string dataTypeName, byte[] startSortKey, byte[] pastEndSortKey, bool isRange) =>
			m_references.Add(new MilestoneReference(offset, length, dataTypeName, startSortKey, pastEndSortKey, isRange));

		public MilestonesData Build() => new MilestonesData(m_references.OrderBy(x => x.Offset).ToList().AsReadOnly());

		readonly List<MilestoneReference> m_references = new List<MilestoneReference>();
	}

	public sealed class MilestonesData
	{
		public MilestonesData(IReadOnlyList<MilestoneReference> references) => References = references;

		public IReadOnlyList<MilestoneReference> References { get; }
	}

	public sealed record MilestoneReference(int Offset, int Length, string DataTypeName, byte[] StartSortKey, byte[] PastEndSortKey, bool IsRange);

	public static class NotesCoreUtility
	{
		public static string GetBibleDataTypeNameForBibleBook(int canonicalNumber) => canonicalNumber <= 66 ? "bible" : "bible+lxx";
	}
}
