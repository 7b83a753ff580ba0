/*
 * Returns the installed package's version name, read through the application context's package
 * manager with no extra flags.
 */
using Android.Content.PM;

namespace TalraZo.Droid
{
    public class AppVersion : IAppVersion
    {

        public string GetVersionNumber()
        {
            var context = Android.App.Application.Context;
            PackageInfo packageInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);

            return packageInfo.VersionName;
        }
    }
}
