namespace CymeVan.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   The images are not shipped; a missing image reads as null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CymeVan.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap btn_Clear1 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("btn_Clear1");
        
        internal static global::System.Drawing.Bitmap btn_Search1 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("btn_Search1");
        
        internal static global::System.Drawing.Bitmap logo3 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("logo3");
    }
}
