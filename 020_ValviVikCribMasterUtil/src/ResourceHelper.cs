/*
 * Finds embedded manifest resources by file-name suffix, searching the calling assembly and
 * optionally every assembly loaded in the application domain.
 */
using System;
using System.IO;
using System.Reflection;

namespace ValviVik.CribMaster.Util
{
	public class ResourceHelper
	{
        /// <summary>
        /// Matches any resource name ending with fileName and keeps scanning, so when several
        /// match, the last one listed wins.
        /// </summary>
        public static bool ResolveResourceName(Assembly a, string fileName, out string resourceName)
        {
            bool bFound = false;
            resourceName = null;
            string[] resourceNames = a.GetManifestResourceNames();

            foreach (string s in resourceNames)
            {
                if (s.EndsWith(fileName))
                {
                    bFound = true;
                    resourceName = s;
                }
            }
            return bFound;
        }

        /// <summary>
        /// GetCallingAssembly gives the assembly whose code called this method, and that assembly
        /// is searched first. AssemblyBuilder assemblies are skipped because dynamic assemblies do
        /// not support resource listing. Unlike the per-assembly overload, which returns null, this
        /// one throws ApplicationException when nothing matches. The caller owns and must dispose
        /// the returned stream.
        /// </summary>
        public static Stream GetResourceStream(string fileName, bool bAllAssemblies)
        {
            //Find embedded resource
            Assembly thisAssembly = Assembly.GetCallingAssembly();
            Stream theStream = null;

            //Continue looking for embedded resources for XML'ized nodes
            //Search this assembly first
            if ((theStream = GetResourceStream(thisAssembly, fileName)) != null)
            {
                return theStream;
            }

            //The node may be defined in any of the loaded assemblies
            if (bAllAssemblies)
            {
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

                foreach (Assembly a in assemblies)
                {
                    if (a is System.Reflection.Emit.AssemblyBuilder)
                        continue;
                    if ((theStream = GetResourceStream(a, fileName)) != null)
                    {
                        return theStream;
                    }
                }
            }

            throw new ApplicationException("Explorer: NodeStream was not Found - " + fileName);
        }
        public static Stream GetResourceStream(Assembly a, string fileName)
        {
            Stream theStream = null;
            string resourceName;
            if (ResolveResourceName(a, fileName, out resourceName))
            {
                theStream = a.GetManifestResourceStream(resourceName);
            }

            return theStream;
        }
    }
}
