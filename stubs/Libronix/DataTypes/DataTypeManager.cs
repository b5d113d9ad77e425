// Working replacement for Libronix.DataTypes (outside code that can't be had): the data type manager, its data types by name, and the registry that creates them.
using System;
using System.Collections.Generic;
using System.Linq;
using Libronix.DataTypes.Bible;
using Libronix.DataTypes.Modules;
using Libronix.DataTypes.Morph;
using Libronix.DataTypes.Specific;
using SIL.Scripture;

namespace Libronix.DataTypes
{
	public sealed class DataTypeManager
	{
		public static DataTypeManager Instance { get; } = new DataTypeManager();

		public DataTypeCollection DataTypes { get; } = new DataTypeCollection(Internal.DataTypeClassRegistry.GetCreators().Select(x => x()));

		public DataType FindDataTypeByAlias(string uriAlias) => DataTypes.All.FirstOrDefault(x => string.Equals(x.UriAlias, uriAlias, StringComparison.OrdinalIgnoreCase));

		// "name.data": FormatException if the data type is known but the reference is malformed (or names an unknown variant like "bible+xyz"),
		// InvalidOperationException if no data type has the name
		public DataTypeReference LoadReference(string savedReference)
		{
			int dot = savedReference.IndexOf('.');
			if (dot <= 0 || dot == savedReference.Length - 1)
				throw new FormatException("Not a saved reference: " + savedReference);
			if (!DataTypes.TryGetValue(savedReference.Substring(0, dot), out var dataType))
				throw new FormatException("No data type for the reference: " + savedReference);
			return dataType.LoadReferenceCore(savedReference);
		}

		private DataTypeManager()
		{
		}
	}

	public sealed class DataTypeCollection
	{
		internal DataTypeCollection(IEnumerable<DataType> dataTypes) => m_dataTypes = dataTypes.ToDictionary(x => x.Name, StringComparer.OrdinalIgnoreCase);

		public DataType this[string name] => TryGetValue(name, out var dataType) ? dataType : throw new KeyNotFoundException(name);

		// false for an unknown variant ("+suffix") of a known data type; InvalidOperationException for any other unknown name
		public bool TryGetValue(string name, out DataType dataType)
		{
			if (m_dataTypes.TryGetValue(name, out dataType))
				return true;
			int plus = name.IndexOf('+');
			if (plus > 0 && m_dataTypes.ContainsKey(name.Substring(0, plus)))
				return false;
			throw new InvalidOperationException("Unknown data type: " + name);
		}

		public DataType GetValueOrDefault(string name) => name != null && m_dataTypes.TryGetValue(name, out var dataType) ? dataType : null;

		internal IEnumerable<DataType> All => m_dataTypes.Values;

		readonly Dictionary<string, DataType> m_dataTypes;
	}

	public static class CommonCoreDataTypes
	{
		public static NumericHierarchyDataType DayOfYear => (NumericHierarchyDataType) DataTypeManager.Instance.DataTypes["dayofyear"];
	}
}

namespace Libronix.DataTypes.Modules
{
	public delegate DataType DataTypeCreator();
}

namespace Libronix.DataTypes.Internal
{
	public static class DataTypeClassRegistry
	{
		public static IReadOnlyList<DataTypeCreator> GetCreators() => new DataTypeCreator[]
		{
			() => new BibleDataType("bible", "Bible", "Bible", ScrVers.English),
			() => new BibleDataType("bible+lxx", "Bible (LXX)", "BibleLXX", ScrVers.Septuagint),
			() => new BibleDataType("bible+vul", "Bible (Vulgate)", "BibleVUL", ScrVers.Vulgate),
			() => new BibleDataType("bible+org", "Bible (Original)", "BibleORG", ScrVers.Original),
			() => new DayOfYearDataType(),
			() => new PageDataType(),
			() => new YearMonthDayDataType(),
			() => new LemmaDataType(),
			() => new MorphDataType(),
		};
	}
}
