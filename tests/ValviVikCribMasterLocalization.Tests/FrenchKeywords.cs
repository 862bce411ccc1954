// Test data: a French satellite of CommonResources (fr/CommonResources.resources.dll beside CommonResources.dll),
// the form in which a deployment ships a language, holding a few keywords.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;

namespace ValviVikCribMasterLocalization.Tests
{
    internal static class FrenchKeywords
    {
        public static readonly Dictionary<string, string> Values = new Dictionary<string, string>
        {
            { "Back", "Retour" },
            { "Cancel", "Annuler" },
            { "ItemsOut", "Articles sortis" },
            { "Qty", "Qté" },
            { "EnterPassword", "Saisir le mot de passe" },
            { "Options", "Options" },
            { "lblFirst.Text", "Premier" },
            { "lblSecond.Text", "Second" },
            { "lciAfter.Text", "Après" },
        };

        private static bool _written;

        public static void Install()
        {
            if (_written)
                return;
            Assembly main = typeof(CommonResources.Keywords).Assembly;
            string dir = Path.Combine(Path.GetDirectoryName(main.Location), "fr");
            Directory.CreateDirectory(dir);
            string file = "CommonResources.resources.dll";
            var name = new AssemblyName("CommonResources.resources")
            {
                Version = main.GetName().Version,
                CultureInfo = new CultureInfo("fr"),
            };
            AssemblyBuilder ab = System.AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, dir);
            ModuleBuilder mb = ab.DefineDynamicModule(file, file);
            IResourceWriter rw = mb.DefineResource("CommonResources.Keywords.fr.resources", "", ResourceAttributes.Public);
            foreach (var pair in Values)
                rw.AddResource(pair.Key, pair.Value);
            ab.Save(file);
            _written = true;
        }
    }
}
