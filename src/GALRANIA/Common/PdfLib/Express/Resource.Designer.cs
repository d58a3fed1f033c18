namespace GALRANIA.Common.PdfLib.Express {
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    
    
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    [CompilerGeneratedAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AllaRa.Common.PdfLib.Express.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string PDFExportSettings_3_1 {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_1", resourceCulture);
            }
        }

        internal static string PDFExportSettings_3_1_ar {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_1_ar", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_1_cs {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_1_cs", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_1_de {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_1_de", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_1_es {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_1_es", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_1_fr {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_1_fr", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_1_it {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_1_it", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_1_ja {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_1_ja", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_1_pt {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_1_pt", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_1_ru {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_1_ru", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_1_zh {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_1_zh", resourceCulture);
            }
        }

        internal static string PDFExportSettings_3_2 {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_2", resourceCulture);
            }
        }

        internal static string PDFExportSettings_3_2_ar {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_2_ar", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_2_cs {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_2_cs", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_2_de {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_2_de", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_2_es {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_2_es", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_2_fr {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_2_fr", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_2_it {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_2_it", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_2_ja {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_2_ja", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_2_pt {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_2_pt", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_2_ru {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_2_ru", resourceCulture);
            }
        }
        
        internal static string PDFExportSettings_3_2_zh {
            get {
                return ResourceManager.GetString("PDFExportSettings_3_2_zh", resourceCulture);
            }
        }
    }
}
