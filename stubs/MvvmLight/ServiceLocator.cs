// Stand-in for the Microsoft.Practices.ServiceLocation names that MvvmLight's users call; it forwards to the
// served CommonServiceLocator package, whose namespace differs.
using CommonServiceLocator;

namespace Microsoft.Practices.ServiceLocation
{
    public static class ServiceLocator
    {
        public static IServiceLocator Current
        {
            get { return CommonServiceLocator.ServiceLocator.Current; }
        }

        public static void SetLocatorProvider(ServiceLocatorProvider newProvider)
        {
            CommonServiceLocator.ServiceLocator.SetLocatorProvider(newProvider);
        }
    }
}
