/*
 * Converts notes-API models between the native binding types and the C# DTOs in the `csharp`
 * namespace. It covers facet requests and responses, facet terms, anchor settings, text-range
 * settings and lookups, and labels. Each type has a mapping in each direction, and list overloads
 * reuse the single-item mapping. Most types also have a `ServiceResult` overload, and some a list
 * of results overload, that produce `Com.Torbevex.Facility.ServiceResultOfT`. A null input returns
 * null at every level. Native objects are made with the type's `Builder` and `Build()`, C# objects
 * with object initializers. Each property is converted by whichever `ToCSharp` or `ToNative`
 * overload the compiler picks for that property's type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torbevex.Notesapi.V1.Models;
using csharp = Torbevex.NotesApi.v1;
using Java.Lang;

namespace Torbevex.ReaderApp.Android.Notesapi
{
	public static partial class NotesApiInterop
	{
		/// <summary>
		/// Applies the per-item `ToNative` overload to each request in order, so the result has the
		/// same count and order as the input. A null list gives null, and an empty list gives a new
		/// empty list.
		/// </summary>
		public static IList<NoteFacetRequestDto> ToNative(IReadOnlyList<csharp.NoteFacetRequestDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		/// <summary>
		/// Reverse of the list mapping above. It returns a concrete `List` rather than `IList`, so
		/// callers on the C# side can add to it directly.
		/// </summary>
		public static List<csharp.NoteFacetRequestDto> ToCSharp(IList<NoteFacetRequestDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		/// <summary>
		/// On failure, only `result.Error` is converted and passed to the `ServiceResultOfT`
		/// constructor. Otherwise only the converted `Value` is, so the native result carries
		/// either an error or a value, never both.
		/// </summary>
		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<csharp.NoteFacetRequestDto> result)
		{
			if (result == null)
				return null;
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		/// <summary>
		/// Converts each result with the single-result overload. For example, three results where
		/// the second failed give three `ServiceResultOfT` entries in the same order, and the
		/// second is built from its error.
		/// </summary>
		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<csharp.NoteFacetRequestDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}
		/// <summary>
		/// Builds a new C# response from the four native properties. `Field`, `Label`, `Terms` and
		/// `More` are each converted separately, so a null property is handled by that property's
		/// own overload.
		/// </summary>
		public static csharp.NoteFacetResponseDto ToCSharp(NoteFacetResponseDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			return new csharp.NoteFacetResponseDto
			{
				Field = ToCSharp(nativeDto.Field),
				Label = ToCSharp(nativeDto.Label),
				Terms = ToCSharp(nativeDto.Terms),
				More = ToCSharp(nativeDto.More)

			};
		}

		/// <summary>
		/// The properties are set on a `NoteFacetResponseDto.Builder`, and `Build()` produces the
		/// returned object. Adding a property to the DTO means adding it both here and in the
		/// `ToCSharp` mapping above, or it is lost in one direction.
		/// </summary>
		public static NoteFacetResponseDto ToNative(csharp.NoteFacetResponseDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			return new NoteFacetResponseDto.Builder
			{
				Field = ToNative(csharpDto.Field),
				Label = ToNative(csharpDto.Label),
				Terms = ToNative(csharpDto.Terms),
				More = ToNative(csharpDto.More)

			}.Build();
		}

		/// <summary>
		/// A null entry in the list becomes a null entry in the result, because the single-item
		/// `ToNative` above returns null for null.
		/// </summary>
		public static IList<NoteFacetResponseDto> ToNative(IReadOnlyList<csharp.NoteFacetResponseDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static List<csharp.NoteFacetResponseDto> ToCSharp(IList<NoteFacetResponseDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		/// <summary>
		/// A successful result whose `Value` is null is still wrapped. `ToNative(null)` returns a
		/// typed null, so the value constructor of `ServiceResultOfT` is used with null.
		/// </summary>
		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<csharp.NoteFacetResponseDto> result)
		{
			if (result == null)
				return null;
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<csharp.NoteFacetResponseDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}
		/// <summary>
		/// Copies `Value`, `Label` and `Count` into a new C# term. Each is converted by the
		/// overload for its own type, so any change of representation happens in those overloads,
		/// not here.
		/// </summary>
		public static csharp.NoteFacetTermDto ToCSharp(NoteFacetTermDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			return new csharp.NoteFacetTermDto
			{
				Value = ToCSharp(nativeDto.Value),
				Label = ToCSharp(nativeDto.Label),
				Count = ToCSharp(nativeDto.Count)

			};
		}

		/// <summary>
		/// Builds the native term through its `Builder` from the same three properties as the
		/// `ToCSharp` mapping above, keeping both directions symmetric.
		/// </summary>
		public static NoteFacetTermDto ToNative(csharp.NoteFacetTermDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			return new NoteFacetTermDto.Builder
			{
				Value = ToNative(csharpDto.Value),
				Label = ToNative(csharpDto.Label),
				Count = ToNative(csharpDto.Count)

			}.Build();
		}

		public static IList<NoteFacetTermDto> ToNative(IReadOnlyList<csharp.NoteFacetTermDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static List<csharp.NoteFacetTermDto> ToCSharp(IList<NoteFacetTermDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		/// <summary>
		/// Same choice as the other result mappings: `IsFailure` decides whether the error or the
		/// converted term is passed to the constructor.
		/// </summary>
		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<csharp.NoteFacetTermDto> result)
		{
			if (result == null)
				return null;
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<csharp.NoteFacetTermDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}
		/// <summary>
		/// Anchor settings carry only `TextRange`, so the mapping is a single nested conversion. A
		/// null settings object returns null before `TextRange` is read.
		/// </summary>
		public static csharp.NoteAnchorSettingsDto ToCSharp(NoteAnchorSettingsDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			return new csharp.NoteAnchorSettingsDto
			{
				TextRange = ToCSharp(nativeDto.TextRange)

			};
		}

		/// <summary>
		/// The native form is built with its `Builder`. If `TextRange` is null in the C# DTO, the
		/// null is passed to the `Builder` as converted by the overload for its type.
		/// </summary>
		public static NoteAnchorSettingsDto ToNative(csharp.NoteAnchorSettingsDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			return new NoteAnchorSettingsDto.Builder
			{
				TextRange = ToNative(csharpDto.TextRange)

			}.Build();
		}

		public static IList<NoteAnchorSettingsDto> ToNative(IReadOnlyList<csharp.NoteAnchorSettingsDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static List<csharp.NoteAnchorSettingsDto> ToCSharp(IList<NoteAnchorSettingsDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<csharp.NoteAnchorSettingsDto> result)
		{
			if (result == null)
				return null;
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<csharp.NoteAnchorSettingsDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}
		/// <summary>
		/// Maps `TargetFields` and `ReferenceField` into a new C# object. The two are converted
		/// independently, so one may be null while the other is set.
		/// </summary>
		public static csharp.NoteAnchorTextRangeSettingsDto ToCSharp(NoteAnchorTextRangeSettingsDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			return new csharp.NoteAnchorTextRangeSettingsDto
			{
				TargetFields = ToCSharp(nativeDto.TargetFields),
				ReferenceField = ToCSharp(nativeDto.ReferenceField)

			};
		}

		/// <summary>
		/// Builds the native text-range settings from the same two properties as the `ToCSharp`
		/// mapping above.
		/// </summary>
		public static NoteAnchorTextRangeSettingsDto ToNative(csharp.NoteAnchorTextRangeSettingsDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			return new NoteAnchorTextRangeSettingsDto.Builder
			{
				TargetFields = ToNative(csharpDto.TargetFields),
				ReferenceField = ToNative(csharpDto.ReferenceField)

			}.Build();
		}

		public static IList<NoteAnchorTextRangeSettingsDto> ToNative(IReadOnlyList<csharp.NoteAnchorTextRangeSettingsDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static List<csharp.NoteAnchorTextRangeSettingsDto> ToCSharp(IList<NoteAnchorTextRangeSettingsDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<csharp.NoteAnchorTextRangeSettingsDto> result)
		{
			if (result == null)
				return null;
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<csharp.NoteAnchorTextRangeSettingsDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}
		/// <summary>
		/// Copies `Version`, `Offset`, `Length` and `Reference` without checking them. For example,
		/// an `Offset` past the end of the text or a negative `Length` passes through unchanged.
		/// </summary>
		public static csharp.NoteAnchorTextRangeLookupDto ToCSharp(NoteAnchorTextRangeLookupDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			return new csharp.NoteAnchorTextRangeLookupDto
			{
				Version = ToCSharp(nativeDto.Version),
				Offset = ToCSharp(nativeDto.Offset),
				Length = ToCSharp(nativeDto.Length),
				Reference = ToCSharp(nativeDto.Reference)

			};
		}

		/// <summary>
		/// The native lookup is built from the same four properties as the `ToCSharp` mapping
		/// above. No range or consistency rule is applied here either.
		/// </summary>
		public static NoteAnchorTextRangeLookupDto ToNative(csharp.NoteAnchorTextRangeLookupDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			return new NoteAnchorTextRangeLookupDto.Builder
			{
				Version = ToNative(csharpDto.Version),
				Offset = ToNative(csharpDto.Offset),
				Length = ToNative(csharpDto.Length),
				Reference = ToNative(csharpDto.Reference)

			}.Build();
		}

		public static IList<NoteAnchorTextRangeLookupDto> ToNative(IReadOnlyList<csharp.NoteAnchorTextRangeLookupDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static List<csharp.NoteAnchorTextRangeLookupDto> ToCSharp(IList<NoteAnchorTextRangeLookupDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<csharp.NoteAnchorTextRangeLookupDto> result)
		{
			if (result == null)
				return null;
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}

		public static IList<Com.Torbevex.Facility.ServiceResultOfT> ToNative(IReadOnlyList<Facility.Core.ServiceResult<csharp.NoteAnchorTextRangeLookupDto>> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}
		/// <summary>
		/// Labels wrap a single `Items` property, which is converted by the overload for its type.
		/// A null labels object returns null before `Items` is touched.
		/// </summary>
		public static csharp.NoteLabelsDto ToCSharp(NoteLabelsDto nativeDto)
		{
			if (nativeDto == null)
				return null;
			return new csharp.NoteLabelsDto
			{
				Items = ToCSharp(nativeDto.Items)

			};
		}

		/// <summary>
		/// Builds native labels through the `Builder`, mirroring the `ToCSharp` mapping above.
		/// </summary>
		public static NoteLabelsDto ToNative(csharp.NoteLabelsDto csharpDto)
		{
			if (csharpDto == null)
				return null;
			return new NoteLabelsDto.Builder
			{
				Items = ToNative(csharpDto.Items)

			}.Build();
		}

		public static IList<NoteLabelsDto> ToNative(IReadOnlyList<csharp.NoteLabelsDto> csharpDtos)
		{
			if (csharpDtos == null)
				return null;
			return csharpDtos.Select(ToNative)?.ToList();
		}

		public static List<csharp.NoteLabelsDto> ToCSharp(IList<NoteLabelsDto> nativeDtos)
		{
			if (nativeDtos == null)
				return null;
			return nativeDtos.Select(ToCSharp)?.ToList();
		}

		/// <summary>
		/// Same failure-or-value rule as the other result mappings, applied to labels.
		/// </summary>
		public static Com.Torbevex.Facility.ServiceResultOfT ToNative(Facility.Core.ServiceResult<csharp.NoteLabelsDto> result)
		{
			if (result == null)
				return null;
			return result.IsFailure ? new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Error)) : new Com.Torbevex.Facility.ServiceResultOfT(ToNative(result.Value));
		}
	}
}
