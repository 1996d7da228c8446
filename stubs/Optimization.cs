// Stand-in for System.Web.Optimization (Microsoft.AspNet.Web.Optimization is not served):
// only what BundleConfig and the start call.
namespace System.Web.Optimization
{
    public class BundleCollection
    {
    }

    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }
}
