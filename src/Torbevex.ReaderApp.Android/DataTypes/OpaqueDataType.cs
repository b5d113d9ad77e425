/*
 * Defines a data type whose references are kept as raw strings made of the type name, a dot and
 * the data, without parsing the data part. The constructor sets the generic, versified and hidden
 * flags by checking whether the name appears in each of the three static lists.
 * PointFromStringData turns data into points and PointToStringData turns them back. The reference
 * classes call SaveReferenceToString to reach the inherited PointToString and RangeToString.
 * AreConsecutive reports false for any pair, and CreateMergedReferenceRange always pairs the two
 * points as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Libronix.DataTypes;
using Libronix.Globalization;
using Libronix.Utility;

namespace Torbevex.ReaderApp.Android.DataTypes
{
	public sealed class OpaqueDataType : StandardRangedDataType<OpaqueDataTypeReference,
		OpaqueDataTypeReferencePoint, OpaqueDataTypeReferenceRange>
	{
		public OpaqueDataType(string name)
			: base(name)
		{
			// Array Contains uses ordinal string equality, so names must match exactly, case
			// included; a name in none of the lists passes false for that flag.
			SetIsGeneric(s_genericDataTypes.Contains(name));
			SetIsVersified(s_versifiedDataTypes.Contains(name));
			SetIsHidden(s_hiddenDataTypes.Contains(name));
		}

		public override int? MaxSortKeyLength { get { return null; } }

		/// <summary>
		/// Finds the data type through DotNetDataTypeManager from the reference string, then parses
		/// with it. The cast throws InvalidCastException if the manager returns a different data
		/// type class.
		/// </summary>
		public static OpaqueDataTypeReference LoadOpaqueReference(string reference)
		{
			return ((OpaqueDataType) DotNetDataTypeManager.GetDataTypeFromNameOrReference(reference)).LoadReferenceFromString(reference);
		}

		protected override OpaqueDataTypeReference LoadReferenceFromBytes(byte[] aby, int nOffset, out int nBytesRead)
		{
			throw new NotImplementedException();
		}

		protected override IFormatProvider GetFormatProvider(StandardDataTypeCultureInfo infoCulture, DataTypeRenderStyle style)
		{
			throw new NotImplementedException();
		}

		protected override bool AreConsecutive(OpaqueDataTypeReferencePoint pointOne, OpaqueDataTypeReferencePoint pointTwo)
		{
			return false;
		}

		protected override OpaqueDataTypeReferenceRange CreateMergedReferenceRange(OpaqueDataTypeReferencePoint pointOne, OpaqueDataTypeReferencePoint pointTwo)
		{
			return new OpaqueDataTypeReferenceRange(pointOne, pointTwo);
		}

		protected override OpaqueDataTypeReferenceRange CreateReferenceRangeCore(ThrowOnError throws, OpaqueDataTypeReferencePoint startReference, OpaqueDataTypeReferencePoint endReference)
		{
			return new OpaqueDataTypeReferenceRange(startReference, endReference);
		}

		/// <summary>
		/// Example: for type "page" and data "12" the point stores "page.12", and PointToStringData
		/// undoes this by cutting off Name plus the dot.
		/// </summary>
		protected override OpaqueDataTypeReferencePoint PointFromStringData(StringSegment segData)
		{
			var builder = new StringBuilder(Name);
			builder.Append(".");
			segData.AppendToStringBuilder(builder);

			return new OpaqueDataTypeReferencePoint(this, builder.ToString());
		}

		/// <summary>
		/// Expects the stored string to start with this type's name and a dot: "page.12" on type
		/// "page" gives "12". A string shorter than Name plus one makes Substring throw.
		/// </summary>
		protected override string PointToStringData(OpaqueDataTypeReferencePoint point)
		{
			return point.Reference.Substring(Name.Length + 1);
		}

		protected override OpaqueDataTypeReferencePoint BuildParsedReference(SortedList<string, object> listFields, Culture culture, string strContextType, object context, StandardDataTypeParseSettings settings, ref int nScore)
		{
			throw new NotImplementedException();
		}

		protected override object[] GetPointRenderValues(OpaqueDataTypeReferencePoint point)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// These overloads give the reference classes access to the protected inherited formatting
		/// for points and ranges.
		/// </summary>
		internal string SaveReferenceToString(OpaqueDataTypeReferencePoint point)
		{
			return PointToString(point);
		}

		internal string SaveReferenceToString(OpaqueDataTypeReferenceRange range)
		{
			return RangeToString(range);
		}

		/// <summary>
		/// Membership lists read only by the constructor; each entry is compared with the type name
		/// exactly as written.
		/// </summary>
		private static readonly string[] s_genericDataTypes = new String[] { "jhs", "lrntg", "bio", "label", "namedpage", "page", "vnp", "vp", "vpl" };
		private static readonly string[] s_hiddenDataTypes = new String[] { "bk", "date", "ecf", "help", "lco", "wn", "ws", "biblio" };
		private static readonly string[] s_versifiedDataTypes = new String[] { "aahl", "aept", "af", "ai", "amarna", "ambrose", "anselm", "ant", "apfc", "aptr", "aqht", "au", "augustine", "augustinesermb", "babtalmud", "babtalmudfolio", "basil", "bg", "bible", "boethius", "bonaventure", "caesarius", "cassian", "ccc", "cceo", "cec", "chrysostom", "cic", "cicr", "cons", "cta", "cyprian", "cyprianlettersm", "cyprianletterso", "diatess", "diatessarica", "ds", "dssse", "ehps", "ephraim", "epsk", "eusebius", "greggreat", "gregnaz", "gregnyssa", "hammu", "hammubalgap", "hammuds", "hammulouvre", "hdt", "hilary", "hl", "httmyths", "httprayers", "ibapoc", "institutes", "irenaeus", "jerome", "jertalmud", "jertalmudfolio", "johndamascene", "josl", "josw", "justinmartyr", "krt", "ktu", "le", "lectmass", "lem", "leo", "lettrsegyp", "litcalendar", "lli", "lnb", "lox", "lu", "lx", "mal", "mapd", "mesptchrn", "mishnah", "mkhli", "mkhly", "mkhlyem", "nhc", "ntapoc", "origen", "papaldocs", "papalenc", "papias", "paulinus", "pdrk", "phil", "philyng", "pontius", "possidius", "ppane", "pseud", "q", "qsm", "quran", "rc", "rccd", "scd", "scg", "sentsext", "shks", "shksftln", "shkskitt", "si", "sl", "slhf", "summa", "tertullian", "tosefta", "txtamarna", "txtpydage", "udb", "utt", "vaticanii", "wittgenstein" };
	}
}
