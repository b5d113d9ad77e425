// Working replacement for Libronix.DigitalLibrary library catalog records (outside code that can't be had): resource fields, field sets and the resource info record built from field values.
using System.Collections.Generic;
using System.Linq;

namespace Libronix.DigitalLibrary
{
	public enum ResourceField
	{
		AbbreviatedTitle,
		Authors,
		Copyright,
		Description,
		Languages,
		ReferenceSupersets,
		ResourceId,
		Series,
		Title,
		Traits,
		Type,
		UserRating,
		CustomTitle,
		CustomAbbreviatedTitle,
		UserTags,
		Version,
		ResourceDataTypeRecords,
	}

	public sealed class ResourceFieldSet
	{
		public ResourceFieldSet(params ResourceField[] fields) => m_fields = fields.Distinct().ToArray();

		public IReadOnlyList<ResourceField> Fields => m_fields;

		public ResourceFieldSet Union(params ResourceField[] fields) => new ResourceFieldSet(m_fields.Concat(fields).ToArray());

		readonly ResourceField[] m_fields;
	}

	public struct ResourceInfo
	{
		internal ResourceInfo(long recordId, IReadOnlyDictionary<ResourceField, object> fields)
		{
			RecordId = recordId;
			Fields = fields;
		}

		public long RecordId { get; }

		public IReadOnlyDictionary<ResourceField, object> Fields { get; }
	}

	public static class ResourceInfoUtility
	{
		public static ResourceInfo CreateResourceInfo(long recordId, IDictionary<ResourceField, object> fields) =>
			new ResourceInfo(recordId, new Dictionary<ResourceField, object>(fields));
	}
}
