// Working replacement for Libronix.DigitalLibrary.Documents.Document (outside code that can't be had): the abstract document src/ overrides; saving writes its DocumentInfo row through the DocumentManager, then the content through SaveCore.
using System;
using System.Collections.ObjectModel;
using Libronix.DataTypes;
using Libronix.Utility.Threading;
using Newtonsoft.Json;

namespace Libronix.DigitalLibrary.Documents
{
	public abstract class Document : IDisposable
	{
		protected Document(DocumentInfo info)
		{
			Info = info;
			m_title = info?.Title;
		}

		public DocumentInfo Info { get; }

		public string Title
		{
			get => m_title;
			set
			{
				if (m_title != value)
				{
					m_title = value;
					IsModified = true;
				}
			}
		}

		public bool IsModified { get; protected set; }

		public virtual ReadOnlyCollection<DataTypeReference> References => Info.References;

		public void Save()
		{
			var operation = Info.Manager.WriteInfo(Info, m_title, References, false);
			m_title = Info.Title;
			SaveCore();
			IsModified = false;
			Info.Manager.RaiseDocumentChanged(Info, operation);
		}

		public void UpdateLastModified()
		{
			if (Info.IsSaved)
				Info.Manager.RaiseDocumentChanged(Info, Info.Manager.WriteInfo(Info, Info.Title, Info.References, true));
			else
				Info.LastModified = DateTime.UtcNow;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		protected abstract void LoadCore(IWorkState state);

		protected abstract void SaveCore();

		internal void Load()
		{
			if (!m_loaded)
			{
				m_loaded = true;
				LoadCore(null);
			}
		}

		// content of the documents kept here: JSON in the DocumentInfo row
		internal T ReadContent<T>() where T : new()
		{
			var json = Info.IsSaved ? Info.Manager.ReadContent(Info) : null;
			return json == null ? new T() : JsonConvert.DeserializeObject<T>(json);
		}

		internal void WriteContent(object content) => Info.Manager.WriteContent(Info, JsonConvert.SerializeObject(content));

		string m_title;
		bool m_loaded;
	}
}
