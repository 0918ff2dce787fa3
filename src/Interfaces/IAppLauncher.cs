/*
 * Declares operations to check whether an app is installed, open it, and show its store page.
 */
namespace SELDELIN.Interfaces
{
    public interface IAppLauncher
    {
        bool IsAppInstalled(string app);
        bool OpenExternalApp(string app);
        void ViewAppInStore(string app);
    }
}
