// Working replacement for Libronix.DigitalLibrary resource data types (outside code that can't be had): plain data holders that the resource, milestone and text range bases pass around.
using System.Collections.Generic;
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

	// Rich text settings have no options here: the default settings keep every element.
	public sealed class ResourceRichTextSettings
	{
		public bool IsDefault => true;

		public ResourceRichTextFilter CreateRichTextFilter() => new ResourceRichTextFilter();
	}

	public sealed class ResourceRichTextFilter
	{
		public IEnumerable<RichTextElement> Execute(IEnumerable<RichTextElement> elements) => elements;
	}
}
