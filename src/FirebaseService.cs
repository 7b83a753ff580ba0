/*
 * Handles push messaging events. A new token clears the saved user state and sends the app back to
 * the login page. An incoming message for the signed-in user raises a chat notification unless
 * that sender's chat page is already on top. Tapping the notification reopens the main activity
 * with the sender's id.
 */
using System;
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using Firebase.Messaging;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Linq;

namespace TalraZo.Droid
{

    [Service(Exported = false), IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class FirebaseService : FirebaseMessagingService
    {
        public override void OnNewToken(string Token)
        {
            base.OnNewToken(Token);

            // A new token invalidates the stored login: the user id is cleared, and the cached
            // status page and hidden ids are emptied.
            Preferences.Set("FCMToken", Token);
            Preferences.Set("UserId", (string)null);
            Preferences.Set("StatusPageLocal", string.Empty);
            Preferences.Set("HiddenIDs", string.Empty);
            // This callback does not run on the UI thread, so the page swap is posted to the main
            // thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                Xamarin.Forms.Application.Current.MainPage = new LoginPage();
            });
        }

        public override void OnMessageReceived(RemoteMessage message)
        {
         // Messages are ignored while no user id is stored, for example right after a token
         // refresh.
         if(Preferences.Get("UserId", null) != null)
            {
                TalkPage currentPage = null;
                bool senderIsTalkPage = false;

                // If inspecting the stack or reading senderId fails, the exception is swallowed
                // and senderIsTalkPage stays false, so the notification is still shown.
                try
                {
                    currentPage = Xamarin.Forms.Application.Current.MainPage?.Navigation.NavigationStack.LastOrDefault() as TalkPage;
                    if (currentPage != null)
                    {
                        // The contact id is compared as text, so contact 42 matches a senderId of
                        // "42".
                        senderIsTalkPage = (currentPage.CurrentContact.contact_id.ToString() == message.Data["senderId"]);
                    }

                }
                catch (Exception) { }

                if (message.Data.ContainsKey("receiverId") && message.Data["receiverId"] != null && message.Data["receiverId"] == Preferences.Get("UserId", null))
                {
                    // The notification is suppressed only when the top page is a TalkPage for this
                    // same sender.
                    if (!(currentPage != null && senderIsTalkPage))
                    {
                        var notificationManager = (NotificationManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.NotificationService);
                        // Earlier notifications are cleared first, so at most one chat
                        // notification stays visible.
                        notificationManager.CancelAll();
                        var channel = new NotificationChannel("chat_channel", "FCM Notifications", NotificationImportance.High)
                        {
                            LockscreenVisibility = NotificationVisibility.Public
                        };
                        channel.EnableVibration(true);

                        Intent intent = new Intent(this, typeof(MainActivity));
                        intent.AddFlags(ActivityFlags.ClearTop);
                        intent.PutExtra("senderId", message.Data["senderId"]);
                        intent.SetAction("OPEN_CHAT");

                        // Request code 0 with UpdateCurrent reuses the one pending intent and
                        // replaces its senderId extra with the latest one.
                        PendingIntent pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent);
                        NotificationCompat.Builder builder = new NotificationCompat.Builder(this)
                            .SetSmallIcon(Resource.Mipmap.heartrun)
                            .SetContentTitle(message.GetNotification().Title)
                            .SetContentText(message.GetNotification().Body)
                            .SetContentIntent(pendingIntent)
                            .SetAutoCancel(true)
                            .SetChannelId("chat_channel");

                        notificationManager.CreateNotificationChannel(channel);
                        // The fixed id 1100 makes each new notification replace the previous one.
                        notificationManager.Notify(1100, builder.Build());

                    }

                }
            }

        }
    }
}
