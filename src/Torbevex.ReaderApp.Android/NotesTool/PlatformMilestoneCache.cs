/*
 * Turns a batch of milestones for one indexed range of a resource into MilestonesData and stores
 * it in a static LRU cache that all instances share. Each milestone that has both a position and a
 * loadable reference becomes an entry starting at its offset. A Bible verse's length runs to the
 * next verse's milestone, or else to the end of the range. A Bible verse is also added again,
 * converted into its book's Bible data type when that type differs. The stored key uses a range
 * widened by one before and one after, and a lookup hits only when it passes exactly that widened
 * range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Logos.Digitallibrary;
using Torbevex.NotesApi.Core;
using Torbevex.ReaderApp.Core.NotesTool;
using Torbevex.ReaderApp.Core.Utility.LRUCache;
using Libronix.DataTypes;
using Libronix.DataTypes.Bible;
using Libronix.Utility.Logging;

namespace Torbevex.ReaderApp.Android.NotesTool
{
	public sealed class PlatformMilestoneCache : Java.Lang.Object, IPlatformNotesToolMilestoneDataCache
	{
		public void Cache(string resourceId, string resourceVersion, int indexedOffset, int indexedLength, IList<Milestone> milestones)
		{
			try
			{
				var builder = new MilestonesDataBuilder();

				// expand the range of the index reference of the next milestone if it is a verse
				var referenceToIndex = milestones.Where(x => x.Position != null).Where(x => x.Reference != null).GroupBy(x => x.Reference.SaveToString()).ToDictionary(x => x.Key, x => x.First().Position.IndexedOffset);

				foreach (var milestone in milestones)
				{
					if (milestone.Position == null || milestone.Reference == null)
						continue;

					var indexOffset = milestone.Position.IndexedOffset;
					// References that aren't Bible verses stay at length zero.
					var indexLength = 0;

					var reference = DataTypeUtility.TryLoadReference(milestone.Reference.SaveToString());
					if (reference == null)
					{
						Log.Warn("Couldn't load reference " + milestone.Reference.SaveToString() + " in " + resourceId + "+" + resourceVersion);
						continue;
					}

					var bibleReference = reference as BibleReference;
					if (bibleReference != null)
					{
						// Defaults to the rest of the range: with offset 100, length 50 and the
						// milestone at 120, this gives 50 - 20 = 30, and it is clamped to 0 for
						// milestones past the end.
						indexLength = Math.Max(indexedLength - (indexOffset - indexedOffset), 0);
						var nextVerse = bibleReference.NextVerse;
						if (nextVerse != null)
						{
							var nextKey = nextVerse.SaveToString();
							var nextOffset = 0;

							if (referenceToIndex.TryGetValue(nextKey, out nextOffset))
							{
								// With this verse at 120 and the next verse at 135, the length
								// becomes 15. If the next verse isn't in this batch, the
								// end-of-range length stays.
								indexLength = nextOffset - indexOffset;
							}
						}
					}

					builder.AddReference(indexOffset, indexLength, reference.DataType.Name, reference.GetStartSortKey(), reference.GetPastEndSortKey(), reference.IsRange);
					if (bibleReference != null)
					{
						var bibleDataTypeName = NotesCoreUtility.GetBibleDataTypeNameForBibleBook(bibleReference.FirstBook.Book.CanonicalNumber);
						if (reference.DataType.Name != bibleDataTypeName)
						{
							var bibleDataType = DataTypeManager.Instance.DataTypes.GetValueOrDefault(bibleDataTypeName);
							if (bibleDataType != null)
							{
								if (DataTypeUtility.CanConvertTo(bibleReference, bibleDataType))
								{
									foreach (var convertedReference in DataTypeUtility.ConvertTo(bibleReference, bibleDataType))
									{
										// Each converted reference shares the original milestone's
										// offset and length.
										builder.AddReference(indexOffset, indexLength, bibleDataTypeName, convertedReference.GetStartSortKey(), convertedReference.GetPastEndSortKey(), convertedReference.IsRange);
									}
								}

							}

						}
					}
				}

				var data = builder.Build();

				// cache for more ranges than we need to ensure references that would be cut off are cached as well
				var offset = indexedOffset == 0 ? 0 : indexedOffset - 1;
				var length = indexedLength >= Int32.MaxValue - 1 ? Int32.MaxValue : indexedLength + 2;

				var key = CacheKey(resourceId, resourceVersion, offset, length);
				s_cache.Add(key, data);
			}
			catch (Exception ex)
			{
				// On any failure nothing is cached and the caller sees no exception.
				Log.Warn(ex, $"Failed to cache milestones for resource: {resourceId}+{resourceVersion} at {indexedOffset}-{indexedLength}");
			}
		}

		public MilestonesData GetCachedMilestones(string resourceId, string resourceVersion, int indexedOffset, int indexedLength)
		{
			// The key is built from the arguments unchanged, with none of the widening that Cache
			// applies.
			var key = CacheKey(resourceId, resourceVersion, indexedOffset, indexedLength);
			return s_cache.Get(key);
		}

		private string CacheKey(string resourceId, string resourceVersion, int indexedOffset, int indexedLength)
		{
			return $"[{resourceId}+{resourceVersion}:{indexedOffset}-{indexedLength}]";
		}

		private static Logger Log { get; } = LogManager.GetLogger("PlatformMilestoneCache");

		private static readonly object s_lock = new object();
		/// <summary>
		/// Holds up to 500 entries for the whole process, shared by every instance.
		/// </summary>
		private static readonly LRUCache<string, MilestonesData> s_cache = new LRUCache<string, MilestonesData>(500);
	}
}
