// Working replacement for Libronix.DigitalLibrary resource data types (outside code that can't be had): plain data holders that the resource, milestone and text range bases pass around.
using System.Collections.Generic;
using System.Linq;
using Libronix.DataTypes;
using Libronix.RichText;

namespace Libronix.DigitalLibrary
{
	public enum ResourceTextUnit
	{
	}

	public enum TextDirection
	{
	}

	public enum ResourceMilestoneKind
	{
	}

	public enum ResourceMilestoneFallback
	{
	}

	public sealed class ResourcePosition
	{
	}

	public sealed class ResourceDisplayArticle
	{
	}

	public sealed class LibraryCatalogSubmitRecordInfo
	{
	}

	public sealed class DrmRestrictions
	{
	}

	public sealed class HiddenResourceInfo
	{
	}

	public sealed class ResourceManagerRevision
	{
	}

	public sealed class ResourceMilestoneRange
	{
		public ResourceMilestoneRange(ResourceMilestone first, ResourceMilestone last)
		{
			First = first;
			Last = last;
		}

		public ResourceMilestone First { get; }

		public ResourceMilestone Last { get; }
	}

	public sealed class ResourceMilestoneQuery
	{
		public ResourceMilestoneQuery(DataTypeReference reference, bool allowFallback)
		{
			Reference = reference;
			AllowFallback = allowFallback;
		}

		public DataTypeReference Reference { get; }

		public DataTypeReference OverrideReference { get; set; }

		public bool AllowFallback { get; }
	}

	public sealed class ResourceMilestoneQueryResult
	{
		public ResourceMilestoneQueryResult(ResourceMilestoneRange range, DataTypeReference reference, bool isFallback)
		{
			Range = range;
			Reference = reference;
			IsFallback = isFallback;
		}

		public ResourceMilestoneRange Range { get; }

		public DataTypeReference Reference { get; }

		public bool IsFallback { get; }
	}

	// Rich text settings: the names of the elements to leave out of the content; with none, the settings are the default and keep every element.
	public sealed class ResourceRichTextSettings
	{
		public ResourceRichTextSettings(params string[] hiddenElementNames) => m_hiddenElementNames = new HashSet<string>(hiddenElementNames);

		public bool IsDefault => m_hiddenElementNames.Count == 0;

		public ResourceRichTextFilter CreateRichTextFilter() => new ResourceRichTextFilter(m_hiddenElementNames);

		private readonly HashSet<string> m_hiddenElementNames;
	}

	// Leaves out the hidden elements, with their content, at any depth.
	public sealed class ResourceRichTextFilter
	{
		internal ResourceRichTextFilter(HashSet<string> hiddenElementNames) => m_hiddenElementNames = hiddenElementNames;

		public IEnumerable<RichTextElement> Execute(IEnumerable<RichTextElement> elements) =>
			elements.Where(x => x is RichTextRun || !m_hiddenElementNames.Contains(x.Name))
				.Select(x => x is RichTextRun ? x : new RichTextElement(x.Name, x.Attributes, Execute(x.Children)));

		private readonly HashSet<string> m_hiddenElementNames;
	}
}
