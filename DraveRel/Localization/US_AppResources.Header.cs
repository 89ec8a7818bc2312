using System.Globalization;
using System.Resources;

namespace DraveRel.Localization {
    /// <summary>
    /// Designer header of the string table: the manager reads the embedded
    /// DraveRel.Localization.US_AppResources.resources (US_AppResources.resx); the properties
    /// in the other US_AppResources files look their keys up through it.
    /// </summary>
    public partial class US_AppResources {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        internal US_AppResources() {
        }
        
        public static ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new ResourceManager("DraveRel.Localization.US_AppResources", typeof(US_AppResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}
