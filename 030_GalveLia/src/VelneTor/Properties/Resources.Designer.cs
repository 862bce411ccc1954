namespace VelneTor.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VelneTor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Could_not_copy_0 {
            get {
                return ResourceManager.GetString("Could_not_copy_0", resourceCulture);
            }
        }
        
        internal static string Could_not_verify_patch_completion_0 {
            get {
                return ResourceManager.GetString("Could_not_verify_patch_completion_0", resourceCulture);
            }
        }
        
        internal static string Unable_to_fetch_file_from_server_0_1_2 {
            get {
                return ResourceManager.GetString("Unable_to_fetch_file_from_server_0_1_2", resourceCulture);
            }
        }
        
        internal static string Unable_to_find_0_1_on_server {
            get {
                return ResourceManager.GetString("Unable_to_find_0_1_on_server", resourceCulture);
            }
        }
        
        internal static string Update_directory_0_does_not_exist {
            get {
                return ResourceManager.GetString("Update_directory_0_does_not_exist", resourceCulture);
            }
        }
    }
}
