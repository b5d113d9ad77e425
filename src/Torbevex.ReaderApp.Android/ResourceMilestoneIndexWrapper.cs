/*
 * Adapts a Java milestone index to the Libronix ResourceMilestoneIndex contract for one data type,
 * so .NET reader code can look up milestones by reference or by text range. Each query is
 * forwarded to the Java index. The results are wrapped in ResourceMilestoneWrapper and
 * ResourceTextRangeWrapper objects that point back to the same ResourceWrapper and to this index.
 * ResourceWrapper creates one instance per data type name, and all of them share one Java index.
 * Operations with no Java counterpart throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Com.Logos.Datatypes;
using Torbevex.ReaderApp.Android.DataTypes;
using Java.Util.Concurrent;
using Libronix.DataTypes;
using Libronix.DigitalLibrary;
using Libronix.Utility;
using JavaResourceMilestoneIndex = Com.Logos.Digitallibrary.ResourceMilestoneIndex;

namespace Torbevex.ReaderApp.Android
{
	public sealed class ResourceMilestoneIndexWrapper : ResourceMilestoneIndex
	{
		public ResourceMilestoneIndexWrapper(ResourceWrapper resource,
			string dataTypeName,
			JavaResourceMilestoneIndex milestoneIndex) : base(resource)
		{
			if (resource == null)
				throw new ArgumentNullException("resource");
			if (dataTypeName == null)
				throw new ArgumentNullException("dataTypeName");
			if (milestoneIndex == null)
				throw new ArgumentNullException("milestoneIndex");

			m_resource = resource;
			m_dataTypeName = dataTypeName;
			m_milestoneIndex = milestoneIndex;
			InitializeReferenceIndex(dataTypeName, dataTypeName);
		}

		protected override bool AnyMilestonesIntersectReferenceCore(DataTypeReference reference)
		{
			throw new NotSupportedException();
		}

		protected override ReadOnlyCollection<ResourceMilestoneQueryResult> FindMilestonesCore(
			ResourceMilestoneQuery query)
		{
			var results = new List<ResourceMilestoneQueryResult>();
			// An override reference takes precedence over the query's own reference. The chosen
			// reference is also the one reported on the result.
			var reference = query.OverrideReference ?? query.Reference;
			var referenceAsReadOnlyCollection = ListUtility.CreateReadOnlyCollection(reference);

			// The Java index resolves the reference to a single text range and applies the query's
			// fallback flag.
			var referenceMilestoneTextRange = m_milestoneIndex.GetMilestoneTextRange(DotNetDataTypeUtility.ToDotNetDataTypeReference(reference), query.AllowFallback);
			var textRange = new ResourceTextRangeWrapper(m_resource, referenceMilestoneTextRange);

			// The start and end of the range are two milestones over the same text range and
			// reference, so the result always holds exactly one entry.
			var milestoneRange = CreateMilestoneRange(
				new ResourceMilestoneWrapper(textRange, m_resource, this, referenceAsReadOnlyCollection),
				new ResourceMilestoneWrapper(textRange, m_resource, this, referenceAsReadOnlyCollection));
			results.Add(new ResourceMilestoneQueryResult(milestoneRange, reference, false));
			return results.ToReadOnlyCollection();
		}

		protected override ResourceMilestone GetMilestoneAtPositionCore(ResourcePosition position,
			ResourceMilestoneFallback fallback)
		{
			throw new NotSupportedException();
		}

		protected override ResourceMilestoneRange GetMilestonesInDisplayArticleCore(ResourceDisplayArticle article)
		{
			throw new NotSupportedException();
		}

		protected override ReadOnlyCollection<ResourceMilestone> GetMilestonesInRangeCore(ResourceMilestone msFirst,
			ResourceMilestone msLast)
		{
			// The data type is read from the first milestone's first reference, or else from the
			// last milestone's first reference. If neither milestone has references, the result is
			// empty.
			var referenceDataType = msFirst.References.FirstOrDefault()?.DataType;
			if(referenceDataType == null)
				referenceDataType = msLast.References.FirstOrDefault()?.DataType;
			if (referenceDataType == null)
				return Enumerable.Empty<ResourceMilestone>().ToReadOnlyCollection();
			
			// The length runs from the start of the first milestone to the end of the last. For
			// example, offsets 100 and 150 with a last length of 20 give 150 - 100 + 20 = 70,
			// which covers 100 to 170.
			return m_milestoneIndex
				.GetMilestonesInRange(referenceDataType.Name, msFirst.IndexedOffset, msLast.IndexedOffset - msFirst.IndexedOffset + msLast.IndexedLength)
				.Select(x =>
				{
					var textRange = new ResourceTextRangeWrapper(m_resource, x.TextRange);
					var msReferences = new System.Collections.Generic.List<DataTypeReference>()
					{
						x.Reference.ToLibronixReference()
					}.ToReadOnlyCollection();
					return (ResourceMilestone)new ResourceMilestoneWrapper(textRange, m_resource, this, msReferences);
				})
				.ToReadOnlyCollection();
		}

		protected override ResourceMilestoneRange GetMilestonesInTextRangeCore(ResourceTextRange textrange)
		{
			// Unlike the range query above, this query uses the index's own data type name. Found
			// milestones whose reference is null are dropped.
			var milestoneRefs = m_milestoneIndex
				.GetMilestonesInRange(m_dataTypeName, textrange.IndexedOffset, textrange.IndexedLength)
				.Select(x => x.Reference?.ToLibronixReference())
				.WhereNotNull()
				.ToReadOnlyCollection();

			// All found references are attached to a single milestone that covers the whole given
			// text range.
			return CreateMilestoneRange(new ResourceMilestoneWrapper(textrange, m_resource, this, milestoneRefs));
		}

		private readonly ResourceWrapper m_resource;
		private readonly string m_dataTypeName;
		private readonly JavaResourceMilestoneIndex m_milestoneIndex;
	}
}
