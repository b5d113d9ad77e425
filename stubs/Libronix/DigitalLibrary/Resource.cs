// Working replacement for Libronix.DigitalLibrary resources (outside code that can't be had): the abstract resource, text range, milestone and milestone index bases that src/ overrides, declaring exactly the members it overrides, with the public entry that calls each protected ...Core member a job uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Libronix.DataTypes;
using Libronix.RichText;
using Libronix.Utility.Threading;

namespace Libronix.DigitalLibrary
{
	public abstract class Resource
	{
		public abstract string ResourceId { get; }

		public abstract string Version { get; }

		public abstract bool SupportsTextRanges { get; }

		public ReadOnlyCollection<ResourceMilestoneIndex> MilestoneIndexes => GetMilestoneIndexesCore();

		public ResourceTextRange CreateTextRangeFromIndexedOffset(int nOffset, int nLength) => CreateTextRangeFromIndexedOffsetCore(nOffset, nLength);

		protected abstract ReadOnlyCollection<ResourceMilestoneIndex> GetMilestoneIndexesCore();

		protected abstract LibraryCatalogSubmitRecordInfo GetLibraryCatalogInfoCore();

		protected abstract DrmRestrictions GetRestrictionsCore();

		protected abstract ResourceTextRange CreateTextRangeFromIndexedOffsetCore(int nOffset, int nLength);
	}

	public abstract class ResourceTextRange : IComparable<ResourceTextRange>, IEquatable<ResourceTextRange>
	{
		protected ResourceTextRange(Resource resource) => Resource = resource;

		public Resource Resource { get; }

		public abstract ResourceTextRange End { get; }

		public abstract ResourceTextRange Start { get; }

		public abstract int IndexedLength { get; }

		public abstract int IndexedOffset { get; }

		public abstract bool IsEmpty { get; }

		public abstract ResourcePosition Position { get; }

		public abstract int CompareTo(ResourceTextRange other);

		public abstract bool Equals(ResourceTextRange other);

		public abstract string SaveToString();

		public ReadOnlyCollection<RichTextElement> GetRichTextContent(ResourceRichTextSettings settings, IWorkState state) => GetRichTextContentCore(settings, state);

		protected abstract ResourceTextRange ExpandCore(ResourceTextUnit unit);

		protected abstract ResourceTextRange FindNearbyCore(string strFindText, TextDirection direction, IWorkState state);

		protected abstract ReadOnlyCollection<RichTextElement> GetRichTextContentCore(ResourceRichTextSettings settings, IWorkState state);

		protected abstract ResourceTextRange IntersectCore(ResourceTextRange tr);

		protected abstract bool IntersectsCore(ResourceTextRange tr);

		protected abstract ReadOnlyCollection<ResourceTextRange> MinusCore(ResourceTextRange tr);

		protected abstract ResourceTextRange MoveCore(ResourceTextUnit unit, int nUnitsToMove);

		protected abstract ReadOnlyCollection<ResourceTextRange> MultiFindTextCore(IEnumerable<string> seqText, string strFieldFilter);

		protected abstract ResourceTextRange UnionCore(ResourceTextRange tr);
	}

	public abstract class ResourceMilestone : IComparable<ResourceMilestone>, IEquatable<ResourceMilestone>
	{
		protected ResourceMilestone(Resource resource) => Resource = resource;

		public Resource Resource { get; }

		public abstract ReadOnlyCollection<string> Headwords { get; }

		public abstract ResourceMilestoneIndex Index { get; }

		public abstract int IndexedLength { get; }

		public abstract int IndexedOffset { get; }

		public abstract ResourceMilestoneKind Kind { get; }

		public abstract ResourceMilestone NextMilestone { get; }

		public abstract ResourceMilestone PreviousMilestone { get; }

		public abstract ResourcePosition Position { get; }

		public abstract ReadOnlyCollection<DataTypeReference> References { get; }

		public abstract ResourceTextRange TextRange { get; }

		public abstract int CompareTo(ResourceMilestone other);

		public abstract bool Equals(ResourceMilestone other);

		public abstract void GetDisplayArticles(out ResourceDisplayArticle articleFirst, out ResourceDisplayArticle articleLast);

		public abstract string SaveToString();
	}

	public abstract class ResourceMilestoneIndex
	{
		protected ResourceMilestoneIndex(Resource resource) => Resource = resource;

		public Resource Resource { get; }

		public string DataTypeName { get; private set; }

		public string ReferenceDataTypeName { get; private set; }

		protected void InitializeReferenceIndex(string strDataTypeName, string strReferenceDataTypeName)
		{
			DataTypeName = strDataTypeName;
			ReferenceDataTypeName = strReferenceDataTypeName;
		}

		public ReadOnlyCollection<ResourceMilestoneQueryResult> FindMilestones(ResourceMilestoneQuery query) => FindMilestonesCore(query);

		public ReadOnlyCollection<ResourceMilestone> GetMilestonesInRange(ResourceMilestone msFirst, ResourceMilestone msLast) => GetMilestonesInRangeCore(msFirst, msLast);

		public ResourceMilestoneRange GetMilestonesInTextRange(ResourceTextRange textRange) => GetMilestonesInTextRangeCore(textRange);

		protected ResourceMilestoneRange CreateMilestoneRange(ResourceMilestone milestone) => new ResourceMilestoneRange(milestone, milestone);

		protected ResourceMilestoneRange CreateMilestoneRange(ResourceMilestone first, ResourceMilestone last) => new ResourceMilestoneRange(first, last);

		protected abstract bool AnyMilestonesIntersectReferenceCore(DataTypeReference reference);

		protected abstract ReadOnlyCollection<ResourceMilestoneQueryResult> FindMilestonesCore(ResourceMilestoneQuery query);

		protected abstract ResourceMilestone GetMilestoneAtPositionCore(ResourcePosition position, ResourceMilestoneFallback fallback);

		protected abstract ResourceMilestoneRange GetMilestonesInDisplayArticleCore(ResourceDisplayArticle article);

		protected abstract ReadOnlyCollection<ResourceMilestone> GetMilestonesInRangeCore(ResourceMilestone msFirst, ResourceMilestone msLast);

		protected abstract ResourceMilestoneRange GetMilestonesInTextRangeCore(ResourceTextRange textrange);
	}
}
