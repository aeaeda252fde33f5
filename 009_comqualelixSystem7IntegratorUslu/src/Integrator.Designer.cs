namespace com.qualelix.System7.IntegratorUslug
{
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGen" +
        "erator", "12.0.0.0")]
    internal sealed partial class Integrator : global::System.Configuration.ApplicationSettingsBase {
        
        private static Integrator defaultInstance = ((Integrator)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Integrator())));
        
        public Integrator() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        public static Integrator Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SDK\\")]
        public string KatalogSDK {
            get {
                return ((string)(this["KatalogSDK"]));
            }
            set {
                this["KatalogSDK"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SDK\\OBDTemplate\\OBD\\")]
        public string KatalogSDKOBD {
            get {
                return ((string)(this["KatalogSDKOBD"]));
            }
            set {
                this["KatalogSDKOBD"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Biblioteki\\")]
        public string KatalogOBD {
            get {
                return ((string)(this["KatalogOBD"]));
            }
            set {
                this["KatalogOBD"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Biblioteki\\AutoGen\\")]
        public string KatalogAutoGen {
            get {
                return ((string)(this["KatalogAutoGen"]));
            }
            set {
                this["KatalogAutoGen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KatalogAplikacji {
            get {
                return ((string)(this["KatalogAplikacji"]));
            }
            set {
                this["KatalogAplikacji"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SDK\\OBDTemplate\\OBDTemplate.sln")]
        public string SolutionSDKOBD {
            get {
                return ((string)(this["SolutionSDKOBD"]));
            }
            set {
                this["SolutionSDKOBD"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SDK\\OBDTemplate\\OBD\\OBD.csproj")]
        public string ProjectSDKOBD {
            get {
                return ((string)(this["ProjectSDKOBD"]));
            }
            set {
                this["ProjectSDKOBD"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Designer\\")]
        public string KatalogDesigner {
            get {
                return ((string)(this["KatalogDesigner"]));
            }
            set {
                this["KatalogDesigner"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Biblioteki\\")]
        public string KatalogWtyczek {
            get {
                return ((string)(this["KatalogWtyczek"]));
            }
            set {
                this["KatalogWtyczek"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("pdl")]
        public string RozszerzenieWtyczki {
            get {
                return ((string)(this["RozszerzenieWtyczki"]));
            }
            set {
                this["RozszerzenieWtyczki"] = value;
            }
        }
    }
}
