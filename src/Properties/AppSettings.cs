namespace Properties {
    using System.CodeDom.Compiler;
    using System.Configuration;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed class AppSettings : ApplicationSettingsBase {

        public static AppSettings GetInstance() {
            return defaultInstance;
        }

        private static AppSettings defaultInstance = ((AppSettings)(Synchronized(new AppSettings())));
    }
}
