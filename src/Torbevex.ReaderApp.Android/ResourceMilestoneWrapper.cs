/*
 * Represents one milestone produced by ResourceMilestoneIndexWrapper as a Libronix
 * ResourceMilestone. It carries a fixed text range and a fixed list of references, both supplied
 * by the index. The offset and length come straight from the wrapped text range. Navigation,
 * position, ordering, hashing and serialization throw NotSupportedException.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Com.Logos.Datatypes;
using Libronix.DataTypes;
using Libronix.DigitalLibrary;
using Libronix.Utility;

namespace Torbevex.ReaderApp.Android
{
	public sealed class ResourceMilestoneWrapper : ResourceMilestone
	{
		/// <summary>
		/// The text range is stored without a null check, so IndexedOffset and IndexedLength depend
		/// on the caller passing a non-null range.
		/// </summary>
		public ResourceMilestoneWrapper(ResourceTextRange resourceTextRange, ResourceWrapper resource,
			ResourceMilestoneIndexWrapper resourceMilestoneIndex, ReadOnlyCollection<DataTypeReference> references) : base(resource)
		{
			if (resource == null)
				throw new ArgumentNullException("resource");
			if (resourceMilestoneIndex == null)
				throw new ArgumentNullException("resourceMilestoneIndex");
			if(references == null)
				throw new ArgumentNullException("references");

			m_resource = resource;
			m_milestoneIndex = resourceMilestoneIndex;
			m_references = references;
			m_resourceTextRange = resourceTextRange;
		}

		public override ReadOnlyCollection<string> Headwords
		{
			get
			{
				// A new empty collection is returned on every call.
				return Enumerable.Empty<string>().ToReadOnlyCollection();
			}
		}

		public override ResourceMilestoneIndex Index
		{
			get { return m_milestoneIndex; }
		}

		public override int IndexedLength
		{
			get { return m_resourceTextRange.IndexedLength; }
		}

		public override int IndexedOffset
		{
			get { return m_resourceTextRange.IndexedOffset; }
		}

		public override ResourceMilestoneKind Kind
		{
			// Always returns the enum's default value.
			get { return default(ResourceMilestoneKind); }
		}

		public override ResourceMilestone NextMilestone
		{
			get { throw new NotSupportedException(); }
		}

		public override ResourcePosition Position
		{
			get { throw new NotSupportedException(); }
		}

		public override ResourceMilestone PreviousMilestone
		{
			get { throw new NotSupportedException(); }
		}

		public override ReadOnlyCollection<DataTypeReference> References
		{
			get { return m_references; }
		}

		public override ResourceTextRange TextRange
		{
			get { return m_resourceTextRange; }
		}

		public override int CompareTo(ResourceMilestone other)
		{
			throw new NotSupportedException();
		}

		public override bool Equals(object obj)
		{
			// An argument that is not a ResourceMilestoneWrapper becomes null here, and the
			// overload below treats null as not equal.
			return Equals(obj as ResourceMilestoneWrapper);
		}

		public override bool Equals(ResourceMilestone other)
		{
			// Only the owning resources are compared, by id and version through IsEquivalentTo.
			// The other milestone's Resource is cast to ResourceWrapper before the comparison.
			return other != null && m_resource.IsEquivalentTo((ResourceWrapper)other.Resource);
		}

		public override void GetDisplayArticles(out ResourceDisplayArticle articleFirst,
			out ResourceDisplayArticle articleLast)
		{
			throw new NotSupportedException();
		}

		public override int GetHashCode()
		{
			throw new NotSupportedException();
		}

		public override string SaveToString()
		{
			throw new NotSupportedException();
		}

		#region Fields

		private readonly ResourceWrapper m_resource;
		/// <summary>
		/// The index is kept with its wrapper type so that the Index property can return it as is.
		/// </summary>
		private readonly ResourceMilestoneIndexWrapper m_milestoneIndex;
		private readonly ReadOnlyCollection<DataTypeReference> m_references;
		private readonly ResourceTextRange m_resourceTextRange;

		#endregion
	}
}
