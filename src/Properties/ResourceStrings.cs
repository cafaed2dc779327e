namespace Properties {
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"),
     DebuggerNonUserCode()]
    internal class ResourceStrings {
        private static ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal ResourceStrings() {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager {
            get {
                if (resourceMan == null) {
                    resourceMan = new ResourceManager("\u00A0.\u00A0", typeof(ResourceStrings).Assembly);
                }

                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }

            set {
                resourceCulture = value;
            }
        }
    }
}
