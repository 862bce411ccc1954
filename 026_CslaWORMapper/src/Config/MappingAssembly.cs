using System.Reflection;

namespace Csla.WORMapper.Config
{
   /// <summary>
   /// Pairs an assembly with the mapping file it holds.
   /// </summary>
   internal class MappingAssembly
   {
      #region Constructor
      /// <param name="assembly">The mapping.xml assembly</param>
      /// <param name="mappingFile">Name of the mapping file</param>
      public MappingAssembly(Assembly assembly, string mappingFile)
      {
         Assembly = assembly;
         MappingFile = mappingFile;
         // ShortName is captured once here and does not follow later changes to Assembly.
         ShortName = assembly.GetName().Name;
      }
      #endregion
      #region Properties
      /// <summary>
      /// The Mapping Assembly
      /// </summary>
      public Assembly Assembly { get; set; }

      /// <summary>
      /// Gets or sets MappingFile.
      /// </summary>
      public string MappingFile { get; set; }

      /// <summary>
      /// Gets or sets ShortName.
      /// </summary>
      public string ShortName { get; protected set; }
      #endregion
   }
}
