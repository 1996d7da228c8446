using System.Web;
using System.Web.Optimization;

namespace menu_digital_sql
{
    /// <summary>
    /// Registers no bundles, so views get no bundled scripts or styles from this class.
    /// </summary>
    public class BundleConfig
    {
        // For more information on bundling, visit https://go.microsoft.com/fwlink/?LinkId=301862
        public static void RegisterBundles(BundleCollection bundles)
        {
        }
    }
}
