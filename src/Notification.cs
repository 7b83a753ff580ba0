/*
 * Removes every notification this app has posted by asking the system notification service to
 * cancel them all.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Xamarin.Forms;

namespace TalraZo.Droid
{
    public class Notification : INotification
    {
        public void ClearAll()
        {
            var notificationManager = (NotificationManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.NotificationService);
            notificationManager.CancelAll();
        }
    }
}
