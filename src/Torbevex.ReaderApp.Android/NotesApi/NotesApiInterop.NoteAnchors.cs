/*
 * Translates note-anchor data in both directions between the C# NotesApi v1 DTOs and the native
 * Com.Torbevex.Notesapi.V1.Models classes. For each anchor part, a ToCSharp overload copies a
 * native object's properties into a new C# DTO, and a ToNative overload fills that native type's
 * Builder and calls Build(). List and ServiceResult overloads wrap these single-object converters.
 * Converting a whole anchor therefore recurses through the overload the compiler picks for each
 * property's type. In every overload here a null input yields null rather than an empty object.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Com.Torbevex.Facility;
using Torbevex.NotesApi.v1;

namespace Torbevex.ReaderApp.Android.Notesapi
{
	// Internal NotesApi C# -> NotesApi Java bindings
	public static partial class NotesApiInterop
	{
		/// <summary>
		/// Each element goes through the ToNative overload for ServiceResult&lt;NoteAnchorsDto&gt;,
		/// picked from the element type. A null list returns null, and an empty list returns an
		/// empty list.
		/// </summary>
		public static IList<ServiceResultOfT> ToNative( IReadOnlyList<Facility.Core.ServiceResult<NotesApi.v1.NoteAnchorsDto>> csharpDtos )
		{
			return csharpDtos?.Select(ToNative)?.ToList();
		}

		/// <summary>
		/// Builds a C# anchor by converting each of its seven parts with the matching ToCSharp
		/// overload. The Reference through Guide converters return null for a null part, so an
		/// anchor that sets only a TextRange comes back with the other five of those parts null.
		/// </summary>
		public static NoteAnchorDto ToCSharp( Com.Torbevex.Notesapi.V1.Models.NoteAnchorDto nativeDto )
		{
			return
				nativeDto == null ? null :
				new NoteAnchorDto
				{
					Reference = ToCSharp( nativeDto.Reference ),
					Headword = ToCSharp( nativeDto.Headword ),
					TextRange = ToCSharp( nativeDto.TextRange ),
					Wikipedia = ToCSharp( nativeDto.Wikipedia ),
					Workflow = ToCSharp( nativeDto.Workflow ),
					Guide = ToCSharp( nativeDto.Guide ),
					Extra = ToCSharp( nativeDto.Extra )
				};
		}

		/// <summary>
		/// Mirrors the converter above toward the native side. The seven parts are converted with
		/// ToNative and assigned on a NoteAnchorDto.Builder. Build() is called only after every
		/// property has been set.
		/// </summary>
		public static Com.Torbevex.Notesapi.V1.Models.NoteAnchorDto ToNative(
			NotesApi.v1.NoteAnchorDto csharpDto )
		{
			return
				csharpDto == null ? null :
				new Com.Torbevex.Notesapi.V1.Models.NoteAnchorDto.Builder
				{
					Reference = ToNative( csharpDto.Reference ),
					Headword = ToNative( csharpDto.Headword ),
					TextRange = ToNative( csharpDto.TextRange ),
					Wikipedia = ToNative( csharpDto.Wikipedia ),
					Workflow = ToNative( csharpDto.Workflow ),
					Guide = ToNative( csharpDto.Guide ),
					Extra = ToNative( csharpDto.Extra )
				}.Build();
		}

		/// <summary>
		/// Maps element by element, keeping order and length. A null element becomes a null entry,
		/// because the single-anchor ToNative returns null for it. The result is a new list, so
		/// later changes to the source list do not reach it.
		/// </summary>
		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteAnchorDto> ToNative( IReadOnlyList<NoteAnchorDto> csharpDtos )
		{
			return csharpDtos?.Select( ToNative )?.ToList();
		}

		/// <summary>
		/// Reverse of the list conversion above, returning a concrete List. For example, a native
		/// list of three anchors whose second entry is null yields [anchor, null, anchor].
		/// </summary>
		public static List<NoteAnchorDto> ToCSharp( IList<Com.Torbevex.Notesapi.V1.Models.NoteAnchorDto> nativeDtos )
		{
			return nativeDtos?.Select( ToCSharp )?.ToList();
		}

		/// <summary>
		/// Wraps one anchor result as a ServiceResultOfT. When IsFailure is true only Error is
		/// converted; otherwise only Value is, so Value is never read on a failed result. A
		/// successful result holding a null anchor passes null to the ServiceResultOfT constructor.
		/// </summary>
		public static ServiceResultOfT ToNative( Facility.Core.ServiceResult<NoteAnchorDto> result )
		{
			return
				result == null ? null :
				result.IsFailure ? new ServiceResultOfT( ToNative( result.Error ) ) : new ServiceResultOfT( ToNative( result.Value ) );
		}


		/// <summary>
		/// Each result keeps its own success or failure state, so the output list can mix converted
		/// errors with converted anchors in their original positions.
		/// </summary>
		public static IList<ServiceResultOfT> ToNative( IReadOnlyList<Facility.Core.ServiceResult<NoteAnchorDto>> csharpDtos )
		{
			return csharpDtos?.Select( ToNative )?.ToList();
		}

		/// <summary>
		/// The reference part carries only Raw, which goes through the ToCSharp overload for its
		/// type.
		/// </summary>
		public static NoteAnchorReferenceDto ToCSharp( Com.Torbevex.Notesapi.V1.Models.NoteAnchorReferenceDto nativeDto )
		{
			return
				nativeDto == null ? null :
				new NoteAnchorReferenceDto
				{
					Raw = ToCSharp( nativeDto.Raw )
				};
		}

		/// <summary>
		/// The Builder receives the converted Raw before Build(); a null reference returns null
		/// without creating a builder.
		/// </summary>
		public static Com.Torbevex.Notesapi.V1.Models.NoteAnchorReferenceDto ToNative(
			NotesApi.v1.NoteAnchorReferenceDto csharpDto )
		{
			return
				csharpDto == null ? null :
				new Com.Torbevex.Notesapi.V1.Models.NoteAnchorReferenceDto.Builder
				{
					Raw = ToNative( csharpDto.Raw )
				}.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteAnchorReferenceDto> ToNative( IReadOnlyList<NoteAnchorReferenceDto> csharpDtos )
		{
			return csharpDtos?.Select( ToNative )?.ToList();
		}

		public static List<NoteAnchorReferenceDto> ToCSharp( IList<Com.Torbevex.Notesapi.V1.Models.NoteAnchorReferenceDto> nativeDtos )
		{
			return nativeDtos?.Select( ToCSharp )?.ToList();
		}

		/// <summary>
		/// Same failure-first branching as the anchor result overload, applied to a single
		/// reference.
		/// </summary>
		public static ServiceResultOfT ToNative( Facility.Core.ServiceResult<NoteAnchorReferenceDto> result )
		{
			return
				result == null ? null :
				result.IsFailure ? new ServiceResultOfT( ToNative( result.Error ) ) : new ServiceResultOfT( ToNative( result.Value ) );
		}


		public static IList<ServiceResultOfT> ToNative( IReadOnlyList<Facility.Core.ServiceResult<NoteAnchorReferenceDto>> csharpDtos )
		{
			return csharpDtos?.Select( ToNative )?.ToList();
		}

		/// <summary>
		/// Text and Language are converted separately, so either can be null while the other is
		/// set.
		/// </summary>
		public static NoteAnchorHeadwordDto ToCSharp( Com.Torbevex.Notesapi.V1.Models.NoteAnchorHeadwordDto nativeDto )
		{
			return
				nativeDto == null ? null :
				new NoteAnchorHeadwordDto
				{
					Text = ToCSharp( nativeDto.Text ),
					Language = ToCSharp( nativeDto.Language )
				};
		}

		/// <summary>
		/// Keep this property list in step with the ToCSharp overload above, or a field set on one
		/// side is dropped when the data crosses back.
		/// </summary>
		public static Com.Torbevex.Notesapi.V1.Models.NoteAnchorHeadwordDto ToNative(
			NotesApi.v1.NoteAnchorHeadwordDto csharpDto )
		{
			return
				csharpDto == null ? null :
				new Com.Torbevex.Notesapi.V1.Models.NoteAnchorHeadwordDto.Builder
				{
					Text = ToNative( csharpDto.Text ),
					Language = ToNative( csharpDto.Language )
				}.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteAnchorHeadwordDto> ToNative( IReadOnlyList<NoteAnchorHeadwordDto> csharpDtos )
		{
			return csharpDtos?.Select( ToNative )?.ToList();
		}

		public static List<NoteAnchorHeadwordDto> ToCSharp( IList<Com.Torbevex.Notesapi.V1.Models.NoteAnchorHeadwordDto> nativeDtos )
		{
			return nativeDtos?.Select( ToCSharp )?.ToList();
		}

		public static ServiceResultOfT ToNative( Facility.Core.ServiceResult<NoteAnchorHeadwordDto> result )
		{
			return
				result == null ? null :
				result.IsFailure ? new ServiceResultOfT( ToNative( result.Error ) ) : new ServiceResultOfT( ToNative( result.Value ) );
		}


		public static IList<ServiceResultOfT> ToNative( IReadOnlyList<Facility.Core.ServiceResult<NoteAnchorHeadwordDto>> csharpDtos )
		{
			return csharpDtos?.Select( ToNative )?.ToList();
		}

		/// <summary>
		/// Each of the seven fields is copied independently. No check relates Offset and Length to
		/// each other or to the resource, so whatever values the native object holds arrive
		/// unchanged.
		/// </summary>
		public static NoteAnchorTextRangeDto ToCSharp( Com.Torbevex.Notesapi.V1.Models.NoteAnchorTextRangeDto nativeDto )
		{
			return
				nativeDto == null ? null :
				new NoteAnchorTextRangeDto
				{
					ResourceId = ToCSharp( nativeDto.ResourceId ),
					Version = ToCSharp( nativeDto.Version ),
					Offset = ToCSharp( nativeDto.Offset ),
					Length = ToCSharp( nativeDto.Length ),
					Saved = ToCSharp( nativeDto.Saved ),
					Lookup = ToCSharp( nativeDto.Lookup ),
					InputId = ToCSharp( nativeDto.InputId )
				};
		}

		/// <summary>
		/// Builder mirror of the text range conversion, with the same seven properties in the same
		/// order as the ToCSharp side.
		/// </summary>
		public static Com.Torbevex.Notesapi.V1.Models.NoteAnchorTextRangeDto ToNative(
			NotesApi.v1.NoteAnchorTextRangeDto csharpDto )
		{
			return
				csharpDto == null ? null :
				new Com.Torbevex.Notesapi.V1.Models.NoteAnchorTextRangeDto.Builder
				{
					ResourceId = ToNative( csharpDto.ResourceId ),
					Version = ToNative( csharpDto.Version ),
					Offset = ToNative( csharpDto.Offset ),
					Length = ToNative( csharpDto.Length ),
					Saved = ToNative( csharpDto.Saved ),
					Lookup = ToNative( csharpDto.Lookup ),
					InputId = ToNative( csharpDto.InputId )
				}.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteAnchorTextRangeDto> ToNative( IReadOnlyList<NoteAnchorTextRangeDto> csharpDtos )
		{
			return csharpDtos?.Select( ToNative )?.ToList();
		}

		public static List<NoteAnchorTextRangeDto> ToCSharp( IList<Com.Torbevex.Notesapi.V1.Models.NoteAnchorTextRangeDto> nativeDtos )
		{
			return nativeDtos?.Select( ToCSharp )?.ToList();
		}

		/// <summary>
		/// Branching matches the other result overloads: the converted Error on failure, the
		/// converted range on success.
		/// </summary>
		public static ServiceResultOfT ToNative( Facility.Core.ServiceResult<NoteAnchorTextRangeDto> result )
		{
			return
				result == null ? null :
				result.IsFailure ? new ServiceResultOfT( ToNative( result.Error ) ) : new ServiceResultOfT( ToNative( result.Value ) );
		}


		public static IList<ServiceResultOfT> ToNative( IReadOnlyList<Facility.Core.ServiceResult<NoteAnchorTextRangeDto>> csharpDtos )
		{
			return csharpDtos?.Select( ToNative )?.ToList();
		}

		/// <summary>
		/// Copies Id, Version, Offset and Length with no range checks between Offset and Length.
		/// </summary>
		public static NoteAnchorWikipediaDto ToCSharp( Com.Torbevex.Notesapi.V1.Models.NoteAnchorWikipediaDto nativeDto )
		{
			return
				nativeDto == null ? null :
				new NoteAnchorWikipediaDto
				{
					Id = ToCSharp( nativeDto.Id ),
					Version = ToCSharp( nativeDto.Version ),
					Offset = ToCSharp( nativeDto.Offset ),
					Length = ToCSharp( nativeDto.Length )
				};
		}

		/// <summary>
		/// Native Wikipedia part built from the same four converted fields as its ToCSharp
		/// counterpart.
		/// </summary>
		public static Com.Torbevex.Notesapi.V1.Models.NoteAnchorWikipediaDto ToNative(
			NotesApi.v1.NoteAnchorWikipediaDto csharpDto )
		{
			return
				csharpDto == null ? null :
				new Com.Torbevex.Notesapi.V1.Models.NoteAnchorWikipediaDto.Builder
				{
					Id = ToNative( csharpDto.Id ),
					Version = ToNative( csharpDto.Version ),
					Offset = ToNative( csharpDto.Offset ),
					Length = ToNative( csharpDto.Length )
				}.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteAnchorWikipediaDto> ToNative( IReadOnlyList<NoteAnchorWikipediaDto> csharpDtos )
		{
			return csharpDtos?.Select( ToNative )?.ToList();
		}

		public static List<NoteAnchorWikipediaDto> ToCSharp( IList<Com.Torbevex.Notesapi.V1.Models.NoteAnchorWikipediaDto> nativeDtos )
		{
			return nativeDtos?.Select( ToCSharp )?.ToList();
		}

		public static ServiceResultOfT ToNative( Facility.Core.ServiceResult<NoteAnchorWikipediaDto> result )
		{
			return
				result == null ? null :
				result.IsFailure ? new ServiceResultOfT( ToNative( result.Error ) ) : new ServiceResultOfT( ToNative( result.Value ) );
		}


		public static IList<ServiceResultOfT> ToNative( IReadOnlyList<Facility.Core.ServiceResult<NoteAnchorWikipediaDto>> csharpDtos )
		{
			return csharpDtos?.Select( ToNative )?.ToList();
		}

		/// <summary>
		/// The three workflow identifiers are converted one by one; none of them is required, so a
		/// partly filled workflow survives the trip.
		/// </summary>
		public static NoteAnchorWorkflowDto ToCSharp( Com.Torbevex.Notesapi.V1.Models.NoteAnchorWorkflowDto nativeDto )
		{
			return
				nativeDto == null ? null :
				new NoteAnchorWorkflowDto
				{
					TemplateId = ToCSharp( nativeDto.TemplateId ),
					WorkflowKey = ToCSharp( nativeDto.WorkflowKey ),
					ResponseId = ToCSharp( nativeDto.ResponseId )
				};
		}

		/// <summary>
		/// Sets TemplateId, WorkflowKey and ResponseId on the Builder, then calls Build() once all
		/// three are assigned.
		/// </summary>
		public static Com.Torbevex.Notesapi.V1.Models.NoteAnchorWorkflowDto ToNative(
			NotesApi.v1.NoteAnchorWorkflowDto csharpDto )
		{
			return
				csharpDto == null ? null :
				new Com.Torbevex.Notesapi.V1.Models.NoteAnchorWorkflowDto.Builder
				{
					TemplateId = ToNative( csharpDto.TemplateId ),
					WorkflowKey = ToNative( csharpDto.WorkflowKey ),
					ResponseId = ToNative( csharpDto.ResponseId )
				}.Build();
		}

		public static IList<Com.Torbevex.Notesapi.V1.Models.NoteAnchorWorkflowDto> ToNative( IReadOnlyList<NoteAnchorWorkflowDto> csharpDtos )
		{
			return csharpDtos?.Select( ToNative )?.ToList();
		}

		public static List<NoteAnchorWorkflowDto> ToCSharp( IList<Com.Torbevex.Notesapi.V1.Models.NoteAnchorWorkflowDto> nativeDtos )
		{
			return nativeDtos?.Select( ToCSharp )?.ToList();
		}

		public static ServiceResultOfT ToNative( Facility.Core.ServiceResult<NoteAnchorWorkflowDto> result )
		{
			return
				result == null ? null :
				result.IsFailure ? new ServiceResultOfT( ToNative( result.Error ) ) : new ServiceResultOfT( ToNative( result.Value ) );
		}


		public static IList<ServiceResultOfT> ToNative( IReadOnlyList<Facility.Core.ServiceResult<NoteAnchorWorkflowDto>> csharpDtos )
		{
			return csharpDtos?.Select( ToNative )?.ToList();
		}

		/// <summary>
		/// The guide part maps Section and Info through their own ToCSharp overloads.
		/// </summary>
		public static NoteAnchorGuideDto ToCSharp( Com.Torbevex.Notesapi.V1.Models.NoteAnchorGuideDto nativeDto )
		{
			return
				nativeDto == null ? null :
				new NoteAnchorGuideDto
				{
					Section = ToCSharp( nativeDto.Section ),
					Info = ToCSharp( nativeDto.Info )
				};
		}

		/// <summary>
		/// Builds the native guide from the converted Section and Info. This is the converter
		/// NoteAnchorDto's Guide property relies on when an anchor goes to the native side.
		/// </summary>
		public static Com.Torbevex.Notesapi.V1.Models.NoteAnchorGuideDto ToNative(
			NotesApi.v1.NoteAnchorGuideDto csharpDto )
		{
			return
				csharpDto == null ? null :
				new Com.Torbevex.Notesapi.V1.Models.NoteAnchorGuideDto.Builder
				{
					Section = ToNative( csharpDto.Section ),
					Info = ToNative( csharpDto.Info )
				}.Build();
		}
	}
}
