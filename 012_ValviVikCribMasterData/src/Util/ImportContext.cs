using System;
using System.Collections.Generic;

namespace ValviVik.CribMaster.Data.Util
{
	///<summary>
	///	When this class is present in the LocalContext data collection CSLA Domains objects will not attempt to strictly
	///	enforce relational constraints (Foreign Keys), since the relational constraints may not exist within the domain
	///	of objects during an import.
	/// 
	///	It would be nice if the import proccess did not require LocalContext ot pass information across domains, but
	///	until such an approach is implemented LocalContext remains the lesser of evils.
	///</summary>
	public static class ImportContext
	{
		/// <summary>
		/// The Key used to determine weather an operation is part of an Import. A List of type is expected
		/// </summary>
		public const string IMPORT_TABLES = "__IMPORT_TABLES";


		/// <summary>
		/// Determines weather the executing code is part of an Import.
		/// </summary>
		public static bool IsImporting
		{
			// Any non-null value under the key means an import is in progress, even if it is not
			// an IList<Type>.
			get { return Csla.ApplicationContext.LocalContext[IMPORT_TABLES] != null; }
		}


		///<summary>
		/// Returns the List of tables being Imported.
		///</summary>
		///<returns></returns>
		public static IList<Type> GetImportTableTables()
		{
			// This returns null when the key is absent or holds some other type.
			return Csla.ApplicationContext.LocalContext[IMPORT_TABLES] as IList<Type>;
		}

		///<summary>
		/// Determins weather the type being imported matches the tables selected for import.
		///</summary>
		///<param name="type"></param>
		///<returns></returns>
		public static bool IsImportIntoTable(Type type)
		{
			IList<Type> tables = GetImportTableTables();
			return (tables != null && tables.Contains(type));
		}
	}
}
