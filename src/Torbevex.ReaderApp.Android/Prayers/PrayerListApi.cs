/*
 * Implements the Java IPrayerListApi interface using a PrayerListCardProvider, turning each prayer
 * list card into a Java PrayerListDto whenever PrayerLists is read.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using System.Threading;
using Torbevex.ReaderApp.Core.ViewModels.Prayers;
using Libronix.Utility;
using MvvmCross.Platform;

namespace Torbevex.ReaderApp.Android.Prayers
{
	public class PrayerListApi : Java.Lang.Object, Com.Torbevex.Homepageprayerlistapi.IPrayerListApi
	{
		public PrayerListApi() 
		{
			m_prayerListCardProvider = new PrayerListCardProvider();
		}

		public System.Collections.Generic.IList<Com.Torbevex.Homepageprayerlistapi.PrayerListDto> PrayerLists
		{
			get
			{
				// Blocks the caller until the async fetch finishes, so each read of this property
				// does a full fetch on the reading thread.
				var prayerLists = m_prayerListCardProvider.GetCardsAsync(CancellationToken.None).ConfigureAwait(false).GetAwaiter().GetResult();
				// A null card list gives an empty array, never null; the card status enum is
				// passed across as its integer value.
				return prayerLists
					.EmptyIfNull()
					.Select(item => new Com.Torbevex.Homepageprayerlistapi.PrayerListDto(item.DocumentId, item.Title, item.IsToday, item.Day, (System.Collections.Generic.IList<string>) item.Prayers, item.MoreCount, (int)item.Status))
					.ToArray();
			}
		}

		readonly PrayerListCardProvider m_prayerListCardProvider;
	}
}
