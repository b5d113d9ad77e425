// Stand-in for the Java host's bound API (Com.Logos.Digitallibrary, Com.Logos.Lbxlsreader, the host's library catalog): plain in-memory stand-in that the Host or a test fills.
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Com.Logos.Datatypes;
using Com.Logos.Digitallibrary;
using Com.Logos.Utility;
using Object = Java.Lang.Object;

namespace Com.Logos.Digitallibrary
{
	public interface IResource : IJavaObject
	{
		string ResourceId { get; }
		string Version { get; }
		ResourceMilestoneIndex LocalMilestoneIndex { get; }
		ResourceTextRange CreateTextRangeFromIndexedOffset(int indexedOffset, int indexedLength, WorkState state);
	}

	// The host's text range: a span of a resource's indexed text and the rich text XML the host gives for it.
	public sealed class ResourceTextRange : Object
	{
		public ResourceTextRange(int indexedOffset, int indexedLength, string richTextContent)
		{
			IndexedOffset = indexedOffset;
			IndexedLength = indexedLength;
			m_richTextContent = richTextContent;
		}

		public int IndexedOffset { get; }
		public int IndexedLength { get; }
		public string GetRichTextContent(WorkState state) => m_richTextContent;

		readonly string m_richTextContent;
	}

	// The host's milestone index of a resource: the milestones the Host or a test added.
	public sealed class ResourceMilestoneIndex : Object
	{
		public IList<string> DataTypeNames { get; } = new List<string>();
		public IList<Milestone> Milestones { get; } = new List<Milestone>();

		public ResourceTextRange GetMilestoneTextRange(IDataTypeReference reference, bool allowFallback) =>
			Milestones.FirstOrDefault(x => x.Reference.SaveToString() == reference.SaveToString())?.TextRange;

		public IList<Milestone> GetMilestonesInRange(string dataTypeName, int indexedOffset, int indexedLength) =>
			Milestones.Where(x => x.Reference.DataTypeName == dataTypeName && x.TextRange.IndexedOffset < indexedOffset + indexedLength &&
				indexedOffset < x.TextRange.IndexedOffset + x.TextRange.IndexedLength).ToList();
	}

	public sealed class ResourcePosition : Object
	{
		public ResourcePosition(int indexedOffset) => IndexedOffset = indexedOffset;

		public int IndexedOffset { get; }
	}

	public sealed class Milestone : Object
	{
		public Milestone(ResourcePosition position, IDataTypeReference reference, ResourceTextRange textRange = null)
		{
			Position = position;
			Reference = reference;
			TextRange = textRange;
		}

		public ResourcePosition Position { get; }
		public IDataTypeReference Reference { get; }
		public ResourceTextRange TextRange { get; }
	}

	public sealed class DownloadState : Object
	{
	}

	public sealed class ResourceField : Object
	{
		public static readonly ResourceField AbbreviatedTitle = new ResourceField(), Authors = new ResourceField(), Copyright = new ResourceField(),
			Description = new ResourceField(), Languages = new ResourceField(), ReferenceSupersets = new ResourceField(), ResourceId = new ResourceField(),
			Series = new ResourceField(), Title = new ResourceField(), Traits = new ResourceField(), Type = new ResourceField(), UserRating = new ResourceField(),
			CustomTitle = new ResourceField(), CustomAbbreviatedTitle = new ResourceField(), UserTags = new ResourceField(), Version = new ResourceField();
	}

	public sealed class ResourceFieldSet : Object
	{
		public ResourceFieldSet(IEnumerable<ResourceField> fields) => Fields = fields.ToList();

		public IList<ResourceField> Fields { get; }
	}

	public interface IResourceInfo : IJavaObject
	{
		string AbbreviatedTitle { get; }
		string CustomAbbreviatedTitle { get; }
	}

	// The host's resource record: DictValues holds the fields that were set.
	public sealed class ResourceInfo : Object, IResourceInfo
	{
		public long RecordId { get; set; }
		public IDictionary<ResourceField, object> DictValues { get; } = new Dictionary<ResourceField, object>();
		public string AbbreviatedTitle { get => Get<string>(ResourceField.AbbreviatedTitle); set => DictValues[ResourceField.AbbreviatedTitle] = value; }
		public IList<string> Authors { get => Get<IList<string>>(ResourceField.Authors); set => DictValues[ResourceField.Authors] = value; }
		public string Copyright { get => Get<string>(ResourceField.Copyright); set => DictValues[ResourceField.Copyright] = value; }
		public string Description { get => Get<string>(ResourceField.Description); set => DictValues[ResourceField.Description] = value; }
		public string Languages { get => Get<string>(ResourceField.Languages); set => DictValues[ResourceField.Languages] = value; }
		public IList<IDataTypeReference> ReferenceSupersets { get => Get<IList<IDataTypeReference>>(ResourceField.ReferenceSupersets); set => DictValues[ResourceField.ReferenceSupersets] = value; }
		public string ResourceId { get => Get<string>(ResourceField.ResourceId); set => DictValues[ResourceField.ResourceId] = value; }
		public string Series { get => Get<string>(ResourceField.Series); set => DictValues[ResourceField.Series] = value; }
		public string Title { get => Get<string>(ResourceField.Title); set => DictValues[ResourceField.Title] = value; }
		public IList<string> Traits { get => Get<IList<string>>(ResourceField.Traits); set => DictValues[ResourceField.Traits] = value; }
		public string Type { get => Get<string>(ResourceField.Type); set => DictValues[ResourceField.Type] = value; }
		public int Rating { get => Get<int>(ResourceField.UserRating); set => DictValues[ResourceField.UserRating] = value; }
		public string CustomTitle { get => Get<string>(ResourceField.CustomTitle); set => DictValues[ResourceField.CustomTitle] = value; }
		public string CustomAbbreviatedTitle { get => Get<string>(ResourceField.CustomAbbreviatedTitle); set => DictValues[ResourceField.CustomAbbreviatedTitle] = value; }
		public IList<string> UserTags { get => Get<IList<string>>(ResourceField.UserTags); set => DictValues[ResourceField.UserTags] = value; }
		public string Version { get => Get<string>(ResourceField.Version); set => DictValues[ResourceField.Version] = value; }

		internal ResourceInfo WithFields(ResourceFieldSet fields)
		{
			var info = new ResourceInfo { RecordId = RecordId };
			foreach (var field in fields.Fields.Where(DictValues.ContainsKey))
				info.DictValues[field] = DictValues[field];
			return info;
		}

		T Get<T>(ResourceField field) => DictValues.TryGetValue(field, out var value) ? (T) value : default;
	}

	// The host's resource helper: answers what the Host or a test put in its maps, keyed by the saved position or text range.
	public sealed class JavaResourceHelper : Object
	{
		public static IList<string> LoadedResourceIds { get; } = new List<string>();
		public static IDictionary<string, string> ArticleNames { get; } = new Dictionary<string, string>();
		public static IDictionary<string, string> RichTextContents { get; } = new Dictionary<string, string>();
		public static IDictionary<string, string> StartPositions { get; } = new Dictionary<string, string>();
		public static IDictionary<string, string> EndPositions { get; } = new Dictionary<string, string>();

		public void LoadResource(string resourceId) => LoadedResourceIds.Add(resourceId);
		public string GetArticleName(string savedResourcePosition) => Find(ArticleNames, savedResourcePosition);
		public string GetRichTextContent(string savedTextRange, WorkState state) => Find(RichTextContents, savedTextRange);
		public string GetStartPosition(string savedTextRange) => Find(StartPositions, savedTextRange);
		public string GetEndPosition(string savedTextRange) => Find(EndPositions, savedTextRange);
		public void Close()
		{
		}

		static string Find(IDictionary<string, string> map, string key) => key != null && map.TryGetValue(key, out var value) ? value : null;
	}
}

namespace Com.Logos.Lbxlsreader
{
	// The resources the host's reader opened: id, version, milestone index and the text ranges the Host or a test gave them.
	public sealed class LbxlsResource : Object, IResource
	{
		public LbxlsResource(string resourceId, string version)
		{
			ResourceId = resourceId;
			Version = version;
		}

		public string ResourceId { get; }
		public string Version { get; }
		public ResourceMilestoneIndex LocalMilestoneIndex { get; set; }
		public IList<ResourceTextRange> TextRanges { get; } = new List<ResourceTextRange>();

		public ResourceTextRange CreateTextRangeFromIndexedOffset(int indexedOffset, int indexedLength, WorkState state) =>
			TextRanges.FirstOrDefault(x => x.IndexedOffset == indexedOffset && x.IndexedLength == indexedLength) ?? new ResourceTextRange(indexedOffset, indexedLength, "");
	}

	public sealed class JavaOpenResourceHelper : Object
	{
		public IDictionary<string, IResource> Resources { get; } = new Dictionary<string, IResource>();

		public IResource OpenResource(string resourceId) => Resources.TryGetValue(resourceId, out var resource) ? resource : null;
	}
}

namespace Com.Logos.Commonlogos
{
	// The host's library catalog: the resources the Host or a test added, which of them are local, their alternate ids and milestone data types.
	public sealed class LibraryCatalog : Object
	{
		public IList<ResourceInfo> Resources { get; } = new List<ResourceInfo>();
		public ISet<string> LocalResourceIds { get; } = new HashSet<string>();
		public IDictionary<string, IList<string>> MilestoneDataTypes { get; } = new Dictionary<string, IList<string>>();

		public bool IsResourceLocal(string resourceId) => LocalResourceIds.Contains(resourceId);

		public IResourceInfo GetResourceInfo(string resourceId, ResourceFieldSet fields) => GetResourceInfos(null, false, null, new[] { resourceId }, fields).FirstOrDefault();

		// Each record comes back with only the fields that were asked for.
		public IList<IResourceInfo> GetResourceInfos(Java.Util.EnumSet downloadStates, bool includeHidden, string filter, IList<string> resourceIds, ResourceFieldSet fields) =>
			Resources.Where(x => resourceIds.Contains(x.ResourceId)).Select(x => x.WithFields(fields)).ToList<IResourceInfo>();

		public IDictionary<string, string> AlternateResourceIds { get; } = new Dictionary<string, string>();

		public string GetAlternateResourceIdForUri(string resourceId) => AlternateResourceIds.TryGetValue(resourceId, out var alternateId) ? alternateId : resourceId;

		public IDictionary<string, string> GetResourceIdsAndVersions(IList<string> resourceIds) =>
			Resources.Where(x => resourceIds.Contains(x.ResourceId)).ToDictionary(x => x.ResourceId, x => x.Version);

		public IList<string> GetMilestoneDataTypes(string resourceId) => MilestoneDataTypes.TryGetValue(resourceId, out var dataTypes) ? dataTypes : null;
	}
}
