namespace S7DBBHelper.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0" +
        ".0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Z:\\02. Produkty\\02. Baza danych\\99. Snapshots")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string KatalogSnapshotow {
            get {
                return ((string)(this["KatalogSnapshotow"]));
            }
            set {
                this["KatalogSnapshotow"] = value;
            }
        }
    }
}
