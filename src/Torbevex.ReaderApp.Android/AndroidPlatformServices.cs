/*
 * Routes Android file and database operations through ResolvePath before handing them to
 * System.IO, the local file database or the library's delete helper, so every relative path lands
 * under the documents folder given by ApplicationSupportPath.
 */
using System;
using System.IO;
using Libronix.Utility.Data;
using Logos.Mobile;

namespace Torbevex.ReaderApp.Android
{
	class AndroidPlatformServices : PlatformServices
	{
		public override string ApplicationSupportPath => System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
		public override IConnectorProvider CreateLocalFileDatabase(string path, LocalFileDatabaseSettings settings) => new LocalFileDatabase(ResolvePath(path), settings);
		public override string[] GetFiles(string path) => Directory.GetFiles(ResolvePath(path));
		/// <summary>
		/// An already existing directory also yields true.
		/// </summary>
		public override bool CreateDirectory(string path) => Directory.CreateDirectory(ResolvePath(path)).Exists;
		public override bool DirectoryExists(string path) => Directory.Exists(ResolvePath(path));
		public override bool FileExists(string path) => File.Exists(ResolvePath(path));
		public override void Move(string sourceFileName, string destFileName) => File.Move(ResolvePath(sourceFileName), ResolvePath(destFileName));

		public override bool TryDeleteFile(string path)
		{
			return Libronix.Utility.FileUtility.TryDelete(ResolvePath(path));
		}

		/// <summary>
		/// Rooted paths pass through unchanged; a relative one such as "db/notes.db" becomes the
		/// documents folder combined with it.
		/// </summary>
		string ResolvePath(string path)
		{
			if (!Path.IsPathRooted(path))
				path = Path.Combine(ApplicationSupportPath, path);
			return path;
		}
	}
}
