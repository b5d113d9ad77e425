/*
 * Converts values between the C# Notes API types and their Android binding counterparts in both
 * directions, so the wrapper can pass requests and results across the boundary. Six enum-like
 * types each get five members: a nullable native-to-C# conversion, nullable and non-nullable
 * C#-to-native conversions, and a list conversion each way. Error DTOs, JSON objects, boxed Java
 * numbers and booleans, strings and their lists are handled alongside. Every conversion that
 * accepts null returns null for it. All overloads share the names ToCSharp and ToNative, so method
 * groups passed to Select resolve by element type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torbevex.Notesapi.V1.Client;
using Com.Torbevex.Notesapi.V1.Models;
using Com.Torbevex.Facility;
using System.Diagnostics.CodeAnalysis;
using Facility.Core;
using Sytato.Utility;

#nullable enable

namespace Torbevex.ReaderApp.Android.Notesapi
{
	public static partial class NotesApiInterop
	{
		/// <summary>
		/// Maps the list element by element with the per-item NoteFacetField conversion, keeping
		/// order and count; a null list yields null rather than an empty list.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.NoteFacetField>? ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.NoteFacetField>? csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// Builds the C# value from the native object's Value. The reverse direction goes through
		/// the C# value's ToString text and FromValue, so both types must agree on that text for a
		/// value to survive a round trip.
		/// </summary>
		public static global::Torbevex.NotesApi.v1.NoteAnchorKind? ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.NoteAnchorKind? nativeEnum) => nativeEnum == null ? null : new global::Torbevex.NotesApi.v1.NoteAnchorKind(nativeEnum.Value);

		/// <summary>
		/// The C# type is a struct, so .Value unwraps the Nullable and the call binds to the
		/// non-nullable overload below rather than to this one.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.NoteAnchorKind? ToNative(global::Torbevex.NotesApi.v1.NoteAnchorKind? csharpEnum) => csharpEnum == null ? null : ToNative(csharpEnum.Value);

		/// <summary>
		/// The native value is looked up by the C# value's string form, so both definitions must
		/// spell each value identically.
		/// </summary>
		public static global::Com.Torbevex.Notesapi.V1.Models.NoteAnchorKind ToNative(global::Torbevex.NotesApi.v1.NoteAnchorKind csharpEnum) => global::Com.Torbevex.Notesapi.V1.Models.NoteAnchorKind.FromValue(csharpEnum.ToString());

		/// <summary>
		/// WhereNotNull drops null entries, so the result can be shorter than the input: a native
		/// list [x, null, y] becomes a two-item list. ToCSharp returns null only for a null
		/// element, so only null native entries are removed.
		/// </summary>
		public static global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.NoteAnchorKind>? ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.NoteAnchorKind>? nativeEnums) => nativeEnums?.Select(ToCSharp).WhereNotNull().ToReadOnlyCollection();

		/// <summary>
		/// Nothing is filtered in this direction because the C# elements are structs and cannot be
		/// null. Select(ToNative) binds to the non-nullable overload, and order and count are kept.
		/// </summary>
		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.NoteAnchorKind>? ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.NoteAnchorKind>? csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// DateFacet, AuthorFacet, NotebookField, NotebookSort and Role repeat the NoteAnchorKind
		/// pattern member for member, with the same null handling and list filtering.
		/// </summary>
		public static global::Torbevex.NotesApi.v1.DateFacet? ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.DateFacet? nativeEnum) => nativeEnum == null ? null : new global::Torbevex.NotesApi.v1.DateFacet(nativeEnum.Value);

		public static global::Com.Torbevex.Notesapi.V1.Models.DateFacet? ToNative(global::Torbevex.NotesApi.v1.DateFacet? csharpEnum) => csharpEnum == null ? null : ToNative(csharpEnum.Value);

		public static global::Com.Torbevex.Notesapi.V1.Models.DateFacet ToNative(global::Torbevex.NotesApi.v1.DateFacet csharpEnum) => global::Com.Torbevex.Notesapi.V1.Models.DateFacet.FromValue(csharpEnum.ToString());

		public static global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.DateFacet>? ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.DateFacet>? nativeEnums) => nativeEnums?.Select(ToCSharp).WhereNotNull().ToReadOnlyCollection();

		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.DateFacet>? ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.DateFacet>? csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		public static global::Torbevex.NotesApi.v1.AuthorFacet? ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.AuthorFacet? nativeEnum) => nativeEnum == null ? null : new global::Torbevex.NotesApi.v1.AuthorFacet(nativeEnum.Value);

		public static global::Com.Torbevex.Notesapi.V1.Models.AuthorFacet? ToNative(global::Torbevex.NotesApi.v1.AuthorFacet? csharpEnum) => csharpEnum == null ? null : ToNative(csharpEnum.Value);

		public static global::Com.Torbevex.Notesapi.V1.Models.AuthorFacet ToNative(global::Torbevex.NotesApi.v1.AuthorFacet csharpEnum) => global::Com.Torbevex.Notesapi.V1.Models.AuthorFacet.FromValue(csharpEnum.ToString());

		public static global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.AuthorFacet>? ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.AuthorFacet>? nativeEnums) => nativeEnums?.Select(ToCSharp).WhereNotNull().ToReadOnlyCollection();

		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.AuthorFacet>? ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.AuthorFacet>? csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		public static global::Torbevex.NotesApi.v1.NotebookField? ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.NotebookField? nativeEnum) => nativeEnum == null ? null : new global::Torbevex.NotesApi.v1.NotebookField(nativeEnum.Value);

		public static global::Com.Torbevex.Notesapi.V1.Models.NotebookField? ToNative(global::Torbevex.NotesApi.v1.NotebookField? csharpEnum) => csharpEnum == null ? null : ToNative(csharpEnum.Value);

		public static global::Com.Torbevex.Notesapi.V1.Models.NotebookField ToNative(global::Torbevex.NotesApi.v1.NotebookField csharpEnum) => global::Com.Torbevex.Notesapi.V1.Models.NotebookField.FromValue(csharpEnum.ToString());

		public static global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.NotebookField>? ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.NotebookField>? nativeEnums) => nativeEnums?.Select(ToCSharp).WhereNotNull().ToReadOnlyCollection();

		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.NotebookField>? ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.NotebookField>? csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		public static global::Torbevex.NotesApi.v1.NotebookSort? ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.NotebookSort? nativeEnum) => nativeEnum == null ? null : new global::Torbevex.NotesApi.v1.NotebookSort(nativeEnum.Value);

		public static global::Com.Torbevex.Notesapi.V1.Models.NotebookSort? ToNative(global::Torbevex.NotesApi.v1.NotebookSort? csharpEnum) => csharpEnum == null ? null : ToNative(csharpEnum.Value);

		public static global::Com.Torbevex.Notesapi.V1.Models.NotebookSort ToNative(global::Torbevex.NotesApi.v1.NotebookSort csharpEnum) => global::Com.Torbevex.Notesapi.V1.Models.NotebookSort.FromValue(csharpEnum.ToString());

		public static global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.NotebookSort>? ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.NotebookSort>? nativeEnums) => nativeEnums?.Select(ToCSharp).WhereNotNull().ToReadOnlyCollection();

		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.NotebookSort>? ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.NotebookSort>? csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		public static global::Torbevex.NotesApi.v1.Role? ToCSharp(global::Com.Torbevex.Notesapi.V1.Models.Role? nativeEnum) => nativeEnum == null ? null : new global::Torbevex.NotesApi.v1.Role(nativeEnum.Value);

		public static global::Com.Torbevex.Notesapi.V1.Models.Role? ToNative(global::Torbevex.NotesApi.v1.Role? csharpEnum) => csharpEnum == null ? null : ToNative(csharpEnum.Value);

		public static global::Com.Torbevex.Notesapi.V1.Models.Role ToNative(global::Torbevex.NotesApi.v1.Role csharpEnum) => global::Com.Torbevex.Notesapi.V1.Models.Role.FromValue(csharpEnum.ToString());

		public static global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.Role>? ToCSharp(global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.Role>? nativeEnums) => nativeEnums?.Select(ToCSharp).WhereNotNull().ToReadOnlyCollection();

		public static global::System.Collections.Generic.IList<global::Com.Torbevex.Notesapi.V1.Models.Role>? ToNative(global::System.Collections.Generic.IReadOnlyList<global::Torbevex.NotesApi.v1.Role>? csharpDtos) => csharpDtos?.Select(ToNative).ToList();

		/// <summary>
		/// Accepts any Java object and parses its ToString text as JSON. JObject.Parse throws if
		/// that text is not a JSON object, for example a JSON array or plain text. A Java String
		/// holding the text that ToNative below produces therefore converts back.
		/// </summary>
		public static global::Newtonsoft.Json.Linq.JObject? ToCSharp(global::Java.Lang.Object? nativeDto) => nativeDto == null ? null : global::Newtonsoft.Json.Linq.JObject.Parse(nativeDto.ToString());

		/// <summary>
		/// The native side receives JSON text, not a structured object; JObject.ToString writes
		/// indented JSON by default.
		/// </summary>
		public static string? ToNative(global::Newtonsoft.Json.Linq.JObject? csharpDto) => csharpDto == null ? null : csharpDto.ToString();

		/// <summary>
		/// Code and message go through the constructor, and Details uses the JSON conversion above.
		/// InnerError recurses, so a chain of nested errors is converted to its full depth and
		/// stops at the first null inner error.
		/// </summary>
		public static global::Facility.Core.ServiceErrorDto? ToCSharp(global::Com.Torbevex.Facility.ServiceErrorDto? nativeDto) => nativeDto == null ? null : new global::Facility.Core.ServiceErrorDto(nativeDto.Code, nativeDto.Message) { Details = ToCSharp(nativeDto.Details), InnerError = ToCSharp(nativeDto.InnerError) };

		/// <summary>
		/// Mirrors the conversion above: Details becomes JSON text and InnerError is converted
		/// recursively. The values are passed positionally in code, message, details, inner-error
		/// order.
		/// </summary>
		public static global::Com.Torbevex.Facility.ServiceErrorDto? ToNative(global::Facility.Core.ServiceErrorDto? csharpDto) => csharpDto == null ? null : new global::Com.Torbevex.Facility.ServiceErrorDto(csharpDto.Code, csharpDto.Message, ToNative(csharpDto.Details), ToNative(csharpDto.InnerError));

		/// <summary>
		/// Boxes into a Java Integer; null stays null instead of becoming zero.
		/// </summary>
		public static global::Java.Lang.Integer? ToNative(int? csharpValue) => csharpValue == null ? null : new global::Java.Lang.Integer(csharpValue.Value);

		/// <summary>
		/// Unboxes with IntValue; a null Java Integer yields a null int? rather than throwing.
		/// </summary>
		public static int? ToCSharp(global::Java.Lang.Integer? nativeValue) => nativeValue == null ? null : nativeValue.IntValue();

		public static global::Java.Lang.Long? ToNative(long? csharpValue) => csharpValue == null ? null : new global::Java.Lang.Long(csharpValue.Value);

		public static long? ToCSharp(global::Java.Lang.Long? nativeValue) => nativeValue == null ? null : nativeValue.LongValue();

		public static global::Java.Lang.Boolean? ToNative(bool? csharpValue) => csharpValue == null ? null : new global::Java.Lang.Boolean(csharpValue.Value);

		/// <summary>
		/// Behaves like the other unboxing conversions, written with the null-conditional operator
		/// instead of a conditional expression.
		/// </summary>
		public static bool? ToCSharp(global::Java.Lang.Boolean? nativeValue) => nativeValue?.BooleanValue();

		/// <summary>
		/// Strings need no conversion on this side. These pass-through overloads give strings a
		/// ToNative and a ToCSharp like every other member type.
		/// </summary>
		public static string? ToNative(string? csharpValue) => csharpValue;

		/// <summary>
		/// Handles members typed as Java String by taking their ToString text.
		/// </summary>
		public static string? ToCSharp(global::Java.Lang.String? nativeValue) => nativeValue?.ToString();

		public static string? ToCSharp(string? nativeValue) => nativeValue;

		/// <summary>
		/// Converts element by element and keeps null entries in place, so counts match: [1, null]
		/// becomes a two-item list holding a Java Integer and null. Unlike the enum lists, nothing
		/// is filtered.
		/// </summary>
		public static global::System.Collections.Generic.List<global::Java.Lang.Integer?>? ToNative(global::System.Collections.Generic.List<int?>? csharpValues) => csharpValues?.Select(ToNative).ToList();

		/// <summary>
		/// This is the reverse of the conversion above. Null Java entries stay null, so positions
		/// line up with the native list.
		/// </summary>
		public static global::System.Collections.Generic.List<int?>? ToCSharp(global::System.Collections.Generic.List<global::Java.Lang.Integer?>? nativeValues) => nativeValues?.Select(ToCSharp).ToList();

		/// <summary>
		/// The long and bool list overloads follow the same element-by-element pattern and also
		/// keep nulls.
		/// </summary>
		public static global::System.Collections.Generic.List<global::Java.Lang.Long?>? ToNative(global::System.Collections.Generic.List<long?>? csharpValues) => csharpValues?.Select(ToNative).ToList();

		public static global::System.Collections.Generic.List<long?>? ToCSharp(global::System.Collections.Generic.List<global::Java.Lang.Long?>? nativeValues) => nativeValues?.Select(ToCSharp).ToList();

		public static global::System.Collections.Generic.List<global::Java.Lang.Boolean?>? ToNative(global::System.Collections.Generic.List<bool?>? csharpValues) => csharpValues?.Select(ToNative).ToList();

		public static global::System.Collections.Generic.List<bool?>? ToCSharp(global::System.Collections.Generic.List<global::Java.Lang.Boolean?>? nativeValues) => nativeValues?.Select(ToCSharp).ToList();

		/// <summary>
		/// Produces a List from the read-only input; a null input gives null.
		/// </summary>
		public static global::System.Collections.Generic.List<string>? ToNative(global::System.Collections.Generic.IReadOnlyList<string>? csharpValues) => csharpValues?.ToList();

		/// <summary>
		/// Exposes the native list through a read-only interface without filtering; null stays
		/// null.
		/// </summary>
		public static global::System.Collections.Generic.IReadOnlyList<string>? ToCSharp(global::System.Collections.Generic.IList<string>? nativeValues) => nativeValues?.AsReadOnly();
	}
}
