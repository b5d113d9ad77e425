/*
 * Creates .NET objects when the Java side asks for them. The Java interface or class name is
 * looked up in s_types, and the mapped .NET type is constructed by reflection with the given
 * parameters.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Logos.Commonlogos.Documents;
using Com.Logos.Datatypes;
using Com.Logos.Dotnet;
using Torbevex.ReaderApp.Android.App;
using Torbevex.ReaderApp.Android.Documents;
using Torbevex.ReaderApp.Android.Utility;
using Java.Lang;

namespace Torbevex.ReaderApp.Android.Core
{
	[Register("torbevex/readerapp/android/core/Instantiator")]
	public class Instantiator : DotNetInstantiator
	{
		private static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>
		{
			{ JavaUtility.GetJavaName<DotNetInitializer>(), typeof(Initializer) },
			{ JavaUtility.GetJavaName<IDotNetDocumentKindProvider>(), typeof(DotNetDocumentKindProvider) },
		};

		protected override Java.Lang.Object DoInstantiate(string name, params Java.Lang.Object[] parameters)
		{
			// An unmapped name throws KeyNotFoundException, and the mapped type needs a
			// constructor that accepts the passed Java objects.
			var typeToCreate = s_types[name];

			var result = Activator.CreateInstance(typeToCreate, parameters);
			return (Java.Lang.Object) result;
		}
	}
}
