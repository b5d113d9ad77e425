/*
 * Owns one Java resource helper, created in the constructor and closed by Dispose, and forwards
 * each call to it unchanged, except that GetRichTextContent wraps the work state so the Java side
 * can poll its cancellation, passing null for a null state.
 */
using Com.Logos.Digitallibrary;
using Com.Logos.Utility;
using Torbevex.ReaderApp.Core;
using Libronix.Utility.Threading;

namespace Torbevex.ReaderApp.Android
{
	public class PlatformResourceHelper : IPlatformResourceHelper, System.IDisposable
	{
		public PlatformResourceHelper()
		{
			m_javaResourceHelper = new JavaResourceHelper();
		}

		public void LoadResource(string resourceId)
		{
			m_javaResourceHelper.LoadResource(resourceId);
		}

		public string GetArticleName(string savedResourcePosition)
		{
			return m_javaResourceHelper.GetArticleName(savedResourcePosition);
		}

		public string GetRichTextContent(string savedTextRange, IWorkState workState)
		{
			return m_javaResourceHelper.GetRichTextContent(savedTextRange, ConversionUtility.ConvertToJavaWorkState(workState));
		}

		public string GetStartPosition(string savedTextRange)
		{
			return m_javaResourceHelper.GetStartPosition(savedTextRange);
		}

		public string GetEndPosition(string savedTextRange)
		{
			return m_javaResourceHelper.GetEndPosition(savedTextRange);
		}

		/// <summary>
		/// After this the wrapped helper is closed and is not recreated.
		/// </summary>
		public void Dispose()
		{
			m_javaResourceHelper.Close();
		}

		readonly JavaResourceHelper m_javaResourceHelper;
	}
}
