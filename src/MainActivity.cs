/*
 * Starts the app on Android. It initialises Forms, registers the three service implementations for
 * DependencyService.Get, loads App and fetches an app-open ad. When launched with the OPEN_CHAT
 * action, it pushes a TalkPage for the senderId extra.
 */
using Android.App;
using Android.OS;
using Xamarin.Forms;

namespace TalraZo.Droid
{
    [Activity(MainLauncher = true)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Forms.Init(this, savedInstanceState);
            DependencyService.Register<IAppVersion, AppVersion>();
            DependencyService.Register<IDebugger, Debugger>();
            DependencyService.Register<INotification, Notification>();
            var app = new App();
            LoadApplication(app);

            new AppOpenManager(this, this).Fetch();

            if (Intent.Action == "OPEN_CHAT")
            {
                // int.Parse throws if the senderId extra is missing or not a number.
                app.MainPage.Navigation.PushAsync(new TalkPage(new Contact { contact_id = int.Parse(Intent.GetStringExtra("senderId")) }));
            }
        }
    }
}
