// Stand-in for System.Web.Optimization (ASP.NET bundling), which no package registry here serves.
// It holds only what CoreWeb calls: BundleConfig.RegisterBundles gets BundleTable.Bundles and adds no bundle.
namespace System.Web.Optimization
{
    public class BundleCollection
    {
    }

    public static class BundleTable
    {
        public static readonly BundleCollection Bundles = new BundleCollection();
    }
}
