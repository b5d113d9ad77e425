/*
 * Seeds the host's static catalog, open-resource and resource-helper collections, then asks the
 * .NET services resolved from MvvmCross for the same data and checks what comes back. Entries are
 * keyed by ids built with NewId, so tests sharing the collection's host look up only what they
 * seeded. AddResource builds one Java resource with two milestones and an article; the
 * resource-manager, milestone-equality and rich-text tests open it by its lookup id. Find and Text
 * turn what those tests read into values the assertions compare. The last tests cover relative
 * paths and file databases under the application support folder, and gzip decoding by the platform
 * HTTP handler.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Com.Logos.Commonlogos;
using Com.Logos.Digitallibrary;
using Com.Logos.Lbxlsreader;
using Libronix.DataTypes;
using Libronix.DigitalLibrary;
using Libronix.Utility.Data;
using Logos.Mobile;
using MvvmCross.Platform;
using Torbevex.ReaderApp.Android.DataTypes;
using Torbevex.ReaderApp.Core;
using Torbevex.ReaderApp.Shared.Api;
using Xunit;
using static Torbevex.ReaderApp.Android.Tests.NotesTestData;
using JavaField = Com.Logos.Digitallibrary.ResourceField;
using JavaResourceInfo = Com.Logos.Digitallibrary.ResourceInfo;
using ResourcePosition = Com.Logos.Digitallibrary.ResourcePosition;
using JavaTextRange = Com.Logos.Digitallibrary.ResourceTextRange;
using ResourceField = Libronix.DigitalLibrary.ResourceField;
using ResourceFieldSet = Libronix.DigitalLibrary.ResourceFieldSet;

namespace Torbevex.ReaderApp.Android.Tests
{
	// The library catalog, resources and platform services that ReaderAppSetup registered, over the host's catalog, resource opener and resource helper.
	[Collection(HostCollection.Name)]
	public sealed class ResourceTests
	{
		/// <summary>
		/// Java references in the seeded catalog entries and milestones are built with this
		/// manager's TryLoadReference.
		/// </summary>
		public ResourceTests(HostFixture host) => m_dataTypes = host.GetService<DotNetDataTypeManager>("Logos.DataTypeManager");

		[Fact]
		public void LibraryCatalogAnswersFromTheHostsCatalog()
		{
			var id = "LLS:" + NewId();
			CommonLogosServices.LibraryCatalog.Resources.Add(new JavaResourceInfo
			{
				RecordId = 7, ResourceId = id, Version = "2024-05-01", Title = "Gospel", AbbreviatedTitle = "Gos", Authors = L("Ann", "Bo"),
				ReferenceSupersets = L(m_dataTypes.TryLoadReference("bible.43"), m_dataTypes.TryLoadReference("bible.44")), Rating = 4,
			});
			CommonLogosServices.LibraryCatalog.LocalResourceIds.Add(id);
			CommonLogosServices.LibraryCatalog.AlternateResourceIds[id] = "gospel";
			CommonLogosServices.LibraryCatalog.MilestoneDataTypes[id] = L("bible", "page");
			var catalog = Mvx.Resolve<IPlatformLibraryCatalog>();

			Assert.True(catalog.IsLocal(id));
			Assert.False(catalog.IsLocal("LLS:" + NewId()));
			// The URI is expected to use the alternate id "gospel" registered for the resource,
			// not its LLS id.
			Assert.Equal(LogosUriUtility.CreateLogosResUri("gospel", "Page.12").ToString(), catalog.GetUriForResourcePosition(id, "Page.12").ToString());

			// Four fields are asked for, yet the returned set also carries ResourceId and
			// ResourceDataTypeRecords. Both sides are sorted before comparing, so field order does
			// not matter.
			var info = catalog.GetResourceInfo(id, new ResourceFieldSet(ResourceField.Title, ResourceField.Authors, ResourceField.ReferenceSupersets, ResourceField.UserRating)).Value;
			Assert.Equal(7, info.RecordId);
			Assert.Equal(new[] { ResourceField.ResourceDataTypeRecords, ResourceField.ResourceId, ResourceField.Title, ResourceField.Authors, ResourceField.ReferenceSupersets, ResourceField.UserRating }.OrderBy(x => x),
				info.Fields.Keys.OrderBy(x => x));
			Assert.Equal(id, info.Fields[ResourceField.ResourceId]);
			Assert.Equal("Gospel", info.Fields[ResourceField.Title]);
			// List values come back as one tab-joined string: here the two authors, and below the
			// two references saved to strings.
			Assert.Equal("Ann\tBo", info.Fields[ResourceField.Authors]);
			Assert.Equal("bible.43\tbible.44", info.Fields[ResourceField.ReferenceSupersets]);
			Assert.Equal(4, info.Fields[ResourceField.UserRating]);
			// One Reference record comes back for each data type given in MilestoneDataTypes, in
			// that order, joined by a tab.
			Assert.Equal("Reference;bible;1000\tReference;page;1000", info.Fields[ResourceField.ResourceDataTypeRecords]);

			// Two ids go in and one info comes out: an id missing from the catalog is dropped, not
			// returned empty.
			var infos = catalog.GetResourceInfos(new[] { id, "LLS:" + NewId() }, new ResourceFieldSet(ResourceField.Version));
			Assert.Equal("2024-05-01", Assert.Single(infos).Fields[ResourceField.Version]);
			Assert.Equal(new[] { (id, "2024-05-01") }, catalog.GetResourceIdsAndVersions(L(id)));
		}

		[Theory]
		[InlineData("Mine", "Gos", "Mine")]
		[InlineData(null, "Gos", "Gos")]
		public void AbbreviatedTitleIsTheUsersOverThePlainOne(string custom, string plain, string expected)
		{
			var id = "LLS:" + NewId();
			CommonLogosServices.LibraryCatalog.Resources.Add(new JavaResourceInfo { ResourceId = id, AbbreviatedTitle = plain, CustomAbbreviatedTitle = custom, Title = "Gospel" });
			var catalog = Mvx.Resolve<IPlatformLibraryCatalog>();

			// A custom abbreviation wins; when custom is null the plain abbreviated title is used,
			// and an unknown id gives null.
			Assert.Equal(expected, catalog.GetUserAbbreviatedTitleOrDefault(id));
			Assert.Null(catalog.GetUserAbbreviatedTitleOrDefault("LLS:" + NewId()));
			Assert.Null(catalog.GetResourceInfo("LLS:" + NewId(), new ResourceFieldSet(ResourceField.Title)));
		}

		[Fact]
		public void EachFieldConvertsToJavaAndBackAndAnUnmappedOneIsLeftOut()
		{
			var fields = Enum.GetValues<ResourceField>();

			var javaFields = LibraryCatalogConversionUtility.ConvertToJavaResourceFieldSet(new ResourceFieldSet(fields)).Fields;

			// Every field but ResourceDataTypeRecords has its own Java field, so the distinct
			// count is one short. The round trip gives back all the other fields in enum order.
			Assert.Equal(fields.Length - 1, javaFields.Distinct().Count());
			Assert.Equal(fields.Where(x => x != ResourceField.ResourceDataTypeRecords), javaFields.Select(x => LibraryCatalogConversionUtility.ConvertToDotNetResourceField(x).Value));
			// A default-constructed Java field maps to no .NET field.
			Assert.Null(LibraryCatalogConversionUtility.ConvertToDotNetResourceField(new JavaField()));
		}

		[Fact]
		public void ResourceManagerOpensTheHostsResourceWithItsMilestonesAndText()
		{
			var (id, javaResource) = AddResource("v1");
			var manager = Mvx.Resolve<Libronix.DigitalLibrary.ResourceManager>();

			Assert.Null(manager.OpenResource("LLS:" + NewId()));
			// The opened resource must wrap the very Java object that AddResource registered.
			var resource = Assert.IsType<ResourceWrapper>(manager.OpenResource(id));
			Assert.Same(javaResource, resource.JavaResource);
			Assert.Equal(new[] { "bible", "page" }, resource.MilestoneIndexes.Select(x => x.DataTypeName));

			var index = resource.MilestoneIndexes[0];
			var verse16 = Find(index, "bible.43.3.16");
			var verse17 = Find(index, "bible.43.3.17");
			// Offset and length come from the Java milestone's text range: 100 and 20 for verse
			// 16.
			Assert.Equal((100, 20), (verse16.IndexedOffset, verse16.IndexedLength));
			// The range's markup is <Data><P>…</P></Data>, and only the paragraph text is
			// expected, so the Data wrapper is dropped.
			Assert.Equal("For God so loved the world", Text(verse16.TextRange.GetRichTextContent(null, null)));

			// Both ends of the range are included: 3:16 at 100 and 3:17 at 120.
			Assert.Equal(new[] { "bible.43.3.16@100", "bible.43.3.17@120" },
				index.GetMilestonesInRange(verse16, verse17).Select(x => x.References.Single().SaveToString() + "@" + x.IndexedOffset));

			// Offsets 110 to 130 overlap verse 16 (100 to 120) and verse 17 (from 120), so the
			// first milestone found carries both references.
			var textRange = resource.CreateTextRangeFromIndexedOffset(110, 20);
			Assert.Equal(new[] { "bible.43.3.16", "bible.43.3.17" }, index.GetMilestonesInTextRange(textRange).First.References.Select(x => x.SaveToString()));
			Assert.Equal("For God so loved the world", Text(resource.CreateTextRangeFromIndexedOffset(100, 20).GetRichTextContent(null, null)));
		}

		[Fact]
		public void MilestonesAreEqualOnlyInTheSameResourceIdAndVersion()
		{
			var id = AddResource("v1").Id;
			var manager = Mvx.Resolve<Libronix.DigitalLibrary.ResourceManager>();
			ResourceMilestone Verse(string resourceId) => Find(manager.OpenResource(resourceId).MilestoneIndexes[0], "bible.43.3.16");

			Assert.True(Verse(id).Equals(Verse(id)));
			// AddResource with an id registers the resource under a new lookup id but with the
			// given resource id. The same id and version compare equal; a different version or a
			// different resource id does not.
			Assert.True(Verse(id).Equals(Verse(AddResource("v1", id).Id)));
			Assert.False(Verse(id).Equals(Verse(AddResource("v2", id).Id)));
			Assert.False(Verse(id).Equals(Verse(AddResource("v1").Id)));
		}

		[Fact]
		public void RichTextDropsTheDataWrapperAndIsFilteredOnlyByNonDefaultSettings()
		{
			var (id, _) = AddResource("v1");
			var textRange = Mvx.Resolve<Libronix.DigitalLibrary.ResourceManager>().OpenResource(id).CreateTextRangeFromIndexedOffset(140, 30);

			// The range at 140 of length 30 is the article, whose single P holds a B and a Note
			// child.
			var content = textRange.GetRichTextContent(new ResourceRichTextSettings(), null);
			Assert.Equal("P", Assert.Single(content).Name);
			// Text joins element texts with no separator, so the note's text runs straight on
			// after "beginning".
			Assert.Equal("In the beginninga note was the Word", Text(content));
			// Null settings are expected to give the same content as default settings, the
			// unfiltered case.
			Assert.Equal(content, textRange.GetRichTextContent(null, null));

			var filtered = textRange.GetRichTextContent(new ResourceRichTextSettings("Note"), null);
			// Settings naming Note drop the note's text. Among the P's children with a name, only
			// B remains; the filter skips the unnamed ones.
			Assert.Equal("In the beginning was the Word", Text(filtered));
			Assert.Equal(new[] { "B" }, Assert.Single(filtered).Children.Select(x => x.Name).Where(x => x != null));
		}

		[Fact]
		public void ResourceHelperAsksTheHostsResourceHelper()
		{
			var id = "LLS:" + NewId();
			// Answers are seeded per key in JavaResourceHelper's static tables, and the .NET
			// helper must return them unchanged.
			JavaResourceHelper.ArticleNames[id + "/pos"] = "Chapter 3";
			JavaResourceHelper.RichTextContents[id + "/range"] = "<P>text</P>";
			JavaResourceHelper.StartPositions[id + "/range"] = "start";
			JavaResourceHelper.EndPositions[id + "/range"] = "end";

			var helper = Mvx.Resolve<IPlatformResourceHelper>();
			helper.LoadResource(id);

			// LoadResource is expected to reach the Java helper, which records the id.
			Assert.Contains(id, JavaResourceHelper.LoadedResourceIds);
			Assert.Equal("Chapter 3", helper.GetArticleName(id + "/pos"));
			Assert.Equal("<P>text</P>", helper.GetRichTextContent(id + "/range", null));
			Assert.Equal(("start", "end"), (helper.GetStartPosition(id + "/range"), helper.GetEndPosition(id + "/range")));
			// A key with nothing seeded gives null.
			Assert.Null(helper.GetArticleName(id + "/other"));
			((IDisposable) helper).Dispose();
		}

		[Fact]
		public void PlatformServicesResolveRelativePathsAndOpenLocalDatabases()
		{
			var services = Mvx.Resolve<PlatformServices>();
			var folder = "platform-" + NewId();
			// Paths handed to PlatformServices are relative; the test checks the results with
			// System.IO under ApplicationSupportPath.
			var fullFolder = Path.Combine(services.ApplicationSupportPath, folder);

			Assert.False(services.DirectoryExists(folder));
			Assert.True(services.CreateDirectory(folder));
			Assert.True(Directory.Exists(fullFolder));
			File.WriteAllText(Path.Combine(fullFolder, "a.txt"), "a");
			Assert.True(services.FileExists(Path.Combine(folder, "a.txt")));
			services.Move(Path.Combine(folder, "a.txt"), Path.Combine(folder, "b.txt"));
			// GetFiles takes a relative folder but returns full paths.
			Assert.Equal(new[] { Path.Combine(fullFolder, "b.txt") }, services.GetFiles(folder));
			Assert.True(services.TryDeleteFile(Path.Combine(folder, "b.txt")));
			Assert.False(File.Exists(Path.Combine(fullFolder, "b.txt")));
			Assert.False(services.FileExists(Path.Combine(folder, "b.txt")));

			// The database file sits under the same folder. A second connector must see the two
			// rows the first one inserted, and the count is compared as a long, so ExecuteScalar
			// has to return an Int64.
			var database = services.CreateLocalFileDatabase(Path.Combine(folder, "local.db"), new LocalFileDatabaseSettings());
			using (var connector = database.CreateConnector())
			using (connector.OpenConnection())
			{
				Execute(connector, "create table Items (Name text); insert into Items values ('one'), ('two');");
			}
			using (var connector = database.CreateConnector())
			using (connector.OpenConnection())
				Assert.Equal(2L, Execute(connector, "select count(*) from Items"));
			Assert.True(File.Exists(Path.Combine(fullFolder, "local.db")));
		}

		[Fact]
		public async Task HttpClientHandlerReadsAGzipAnswerDecompressed()
		{
			// Port 0 lets the system pick a free loopback port, which is read back from
			// LocalEndpoint when the URL is built.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var server = Task.Run(async () =>
			{
				using (var client = await listener.AcceptTcpClientAsync())
				{
					var stream = client.GetStream();
					var request = new StringBuilder();
					var buffer = new byte[1024];
					// Reads until the blank line that ends the request headers; no request body is
					// waited for.
					while (!request.ToString().Contains("\r\n\r\n"))
						request.Append(Encoding.ASCII.GetString(buffer, 0, await stream.ReadAsync(buffer, 0, buffer.Length)));
					var body = new MemoryStream();
					// leaveOpen keeps the MemoryStream usable after the GZipStream is disposed.
					// The dispose must come first so that the compressed data is complete before
					// its length goes into Content-Length.
					using (var gzip = new GZipStream(body, CompressionMode.Compress, true))
						gzip.Write(Encoding.UTF8.GetBytes("In the beginning"));
					var head = $"HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Encoding: gzip\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n";
					await stream.WriteAsync(Encoding.ASCII.GetBytes(head));
					await stream.WriteAsync(body.ToArray());
					// The request text is returned so that the test can check the handler asked
					// for gzip.
					return request.ToString();
				}
			});

			try
			{
				using (var http = new HttpClient(Mvx.Resolve<IPlatformHttpClientHandler>().Handler))
					Assert.Equal("In the beginning", await http.GetStringAsync($"http://127.0.0.1:{((IPEndPoint) listener.LocalEndpoint).Port}/text"));
				Assert.Contains("gzip", (await server).ToLowerInvariant());
			}
			finally
			{
				listener.Stop();
			}
		}

		// a resource of the host's reader, opened by a new id: John 3:16-17 at 100 and 120, and an article at 140 with a note
		(string Id, LbxlsResource Resource) AddResource(string version, string resourceId = null)
		{
			var id = "LLS:" + NewId();
			var verse16 = new JavaTextRange(100, 20, "<Data><P>For God so loved the world</P></Data>");
			var verse17 = new JavaTextRange(120, 15, "<Data><P>For God did not send</P></Data>");
			var index = new Com.Logos.Digitallibrary.ResourceMilestoneIndex
			{
				DataTypeNames = { "bible", "page" },
				Milestones =
				{
					new Milestone(new ResourcePosition(100), m_dataTypes.TryLoadReference("bible.43.3.16"), verse16),
					new Milestone(new ResourcePosition(120), m_dataTypes.TryLoadReference("bible.43.3.17"), verse17),
				},
			};
			// When resourceId is given, a new lookup id opens a resource that reports that other
			// id, which the equality test relies on.
			var resource = new LbxlsResource(resourceId ?? id, version) { LocalMilestoneIndex = index };
			// Only verse 16 and the article are added as text ranges; verse 17's range is
			// reachable only through its milestone.
			resource.TextRanges.Add(verse16);
			resource.TextRanges.Add(new JavaTextRange(140, 30, "<Data><P>In the <B>beginning</B><Note>a note</Note> was the Word</P></Data>"));
			// Registered under the lookup id, which is the key that OpenResource takes.
			CommonLogosServices.OpenResourceHelper.Resources[id] = resource;
			return (id, resource);
		}

		/// <summary>
		/// Single requires exactly one matching range. The query uses a .NET reference from
		/// DataTypeManager.Instance, while AddResource stores Java references made by m_dataTypes.
		/// </summary>
		static ResourceMilestone Find(Libronix.DigitalLibrary.ResourceMilestoneIndex index, string reference) =>
			index.FindMilestones(new ResourceMilestoneQuery(DataTypeManager.Instance.LoadReference(reference), false)).Single().Range.First;

		static string Text(System.Collections.Generic.IEnumerable<Libronix.RichText.RichTextElement> elements) => string.Concat(elements.Select(x => x.Text));

		static object Execute(IConnector connector, string sql)
		{
			using (var command = connector.Connection.CreateCommand())
			{
				command.CommandText = sql;
				// ExecuteScalar gives the first column of the first row; for the create-and-insert
				// batch the result is ignored.
				return command.ExecuteScalar();
			}
		}

		readonly DotNetDataTypeManager m_dataTypes;
	}
}
