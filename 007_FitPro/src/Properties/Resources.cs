/*
 * Loads the program's bitmaps by name from the embedded resource set FitPro.Properties.Resources
 * through one shared ResourceManager.
 */
namespace FitPro.Properties {
    /// <summary>
    ///   Strongly-typed access to the program's images (Properties/Resources.resx).
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is created on the first request and kept for all later lookups.
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("FitPro.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap BlackLogo_40 {
            // Each property makes a fresh GetObject call and casts the result to Bitmap, so a name
            // missing from the resources yields null.
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("BlackLogo_40"))); }
        }

        internal static System.Drawing.Bitmap nextRep {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("nextRep"))); }
        }

        internal static System.Drawing.Bitmap prevRep {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("prevRep"))); }
        }
    }
}
