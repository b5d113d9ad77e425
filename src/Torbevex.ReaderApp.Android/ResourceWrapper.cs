/*
 * Wraps a Java digital-library resource as a Libronix Resource, so the .NET wrappers for milestone
 * indexes and text ranges can be built on top of it. Its identity comes from the Java resource's
 * id and version. When disposed, it hands the Java object to DisposableUtility.Dispose.
 */
using System;
using Libronix.DataTypes;
using Libronix.DigitalLibrary;
using Libronix.Utility;
using System.Collections.ObjectModel;
using System.Linq;

namespace Torbevex.ReaderApp.Android
{
	public sealed class ResourceWrapper : Resource, IDisposable
	{
		/// <summary>
		/// Returns null for a null Java resource instead of throwing, so callers must check the
		/// result.
		/// </summary>
		public static ResourceWrapper Create(Com.Logos.Digitallibrary.IResource javaResource)
		{
			if (javaResource != null)
				return new ResourceWrapper(javaResource);
			return null;
		}

		private ResourceWrapper(Com.Logos.Digitallibrary.IResource javaResource)
		{
			m_javaResource = javaResource;
		}

		public Com.Logos.Digitallibrary.IResource JavaResource
		{
			get { return m_javaResource; }
		}

		public override string ResourceId
		{
			get { return m_javaResource.ResourceId; }
		}

		public override string Version
		{
			get { return m_javaResource.Version; }
		}

		public void Dispose()
		{
			DisposableUtility.Dispose(ref m_javaResource);
		}

		protected override ReadOnlyCollection<ResourceMilestoneIndex> GetMilestoneIndexesCore()
		{
			var milestoneIndexes = ListUtility.CreateReadOnlyCollection<ResourceMilestoneIndex>();
			// A resource without a local milestone index reports no indexes. Otherwise one wrapper
			// is made per data type name, and all of them share this same Java index.
			var milestoneIndex = m_javaResource.LocalMilestoneIndex;
			if (milestoneIndex != null)
			{
				milestoneIndexes = milestoneIndex.DataTypeNames
					.Select((string dataTypeName) =>
						new ResourceMilestoneIndexWrapper(this, dataTypeName,
							milestoneIndex))
					.ToReadOnlyCollection<ResourceMilestoneIndex>();
			}
			return milestoneIndexes;
		}

		public override bool SupportsTextRanges
		{
			get { return true; }
		}

		protected override LibraryCatalogSubmitRecordInfo GetLibraryCatalogInfoCore()
		{
			throw new NotSupportedException();
		}

		protected override DrmRestrictions GetRestrictionsCore()
		{
			throw new NotSupportedException();
		}

		protected override ResourceTextRange CreateTextRangeFromIndexedOffsetCore(int nOffset, int nLength)
		{
			// Passes WorkState.None, so no caller work state reaches the Java call.
			var tri = m_javaResource.CreateTextRangeFromIndexedOffset(nOffset, nLength, Com.Logos.Utility.WorkState.None);
			return new ResourceTextRangeWrapper(this, tri);
		}

		internal bool IsEquivalentTo(ResourceWrapper other)
		{
			// Two wrappers are equivalent when both the resource id and the version match. A null
			// argument is never equivalent.
			using (new KeepAliveScope(this))
				return other != null && ResourceId == other.ResourceId && Version == other.Version;
		}

		private Com.Logos.Digitallibrary.IResource m_javaResource;
	}
}
