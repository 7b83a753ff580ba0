// Stand-ins for the Android, Xamarin, Firebase and Google Ads libraries that src/ calls; none can be had here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Widget;

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.Util
{
    public static class Log
    {
        public static void Debug(string tag, string msg) => Console.WriteLine($"D/{tag}: {msg}");
    }
}

namespace Android.Widget
{
    public class EditText
    {
        public object Background = new();
    }
}

namespace Android.Content
{
    public class Context
    {
        public const string NotificationService = "notification";
        static readonly NotificationManager notificationManager = new();

        /// <summary>
        /// Any other service name gives null in this stub, while Android returns the matching
        /// system service.
        /// </summary>
        public object GetSystemService(string name) => name == NotificationService ? notificationManager : null;
        public string PackageName => PackageManager.Manifest.Attribute("package").Value;
        public PackageManager PackageManager { get; } = new();
        /// <summary>
        /// Runs OnCreate at once on the caller with a null saved state, whereas Android schedules
        /// the activity and returns before it is created.
        /// </summary>
        public void StartActivity(Intent intent) => ((Activity)Activator.CreateInstance(intent.Type)).Create(intent);
    }

    public class Intent
    {
        readonly Dictionary<string, string> extras = new();

        public Intent(Context context, Type type) { Type = type; }
        public Type Type { get; }
        public string Action { get; private set; }
        public Intent AddFlags(ActivityFlags flags) => this;
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public string GetStringExtra(string name) => extras.GetValueOrDefault(name);
    }

    public enum ActivityFlags { ClearTop }
}

namespace Android.Content.PM
{
    public class PackageManager
    {
        internal static XElement Manifest => XElement.Load(AppContext.BaseDirectory + "Properties/AndroidManifest.xml");

        /// <summary>
        /// Ignores both arguments and reads versionName from the local manifest file, whereas
        /// Android looks the package up and throws for an unknown one.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags) => new() { VersionName = Manifest.Attribute("{http://schemas.android.com/apk/res/android}versionName").Value };
    }

    public class PackageInfo
    {
        public string VersionName;
    }
}

namespace Android.App
{
    public static class Application
    {
        public static Context Context { get; } = new();
    }

    public class Service : Context { }

    public class Activity : Context
    {
        public Intent Intent { get; private set; }
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        internal void Create(Intent intent) { Intent = intent; OnCreate(null); }
    }

    public class ActivityAttribute : Attribute
    {
        public bool MainLauncher;
    }

    public class ServiceAttribute : Attribute
    {
        public bool Exported;
    }

    public class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { }
    }

    public class NotificationManager
    {
        public Dictionary<int, Notification> Shown { get; } = new();
        public void Notify(int id, Notification notification) => Shown[id] = notification;
        public void CancelAll() => Shown.Clear();
        public void CreateNotificationChannel(NotificationChannel channel) { }
    }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { }
        public NotificationVisibility LockscreenVisibility;
        public void EnableVibration(bool vibration) { }
    }

    public class Notification
    {
        public string Title, Text;
        public PendingIntent ContentIntent;
    }

    public class PendingIntent
    {
        Intent intent;

        /// <summary>
        /// This stub ignores the request code and flags and makes a new PendingIntent each time,
        /// while Android reuses a matching one.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new() { intent = intent };
        public void Send() => Application.Context.StartActivity(intent);
    }

    public enum NotificationImportance { High }
    public enum NotificationVisibility { Public }
    public enum PendingIntentFlags { Immutable = 1, UpdateCurrent = 2 }
}

namespace Android.Runtime
{
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name, string signature, string connector) { Connector = connector; }
        public string Connector { get; }
    }

    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public enum JniHandleOwnership { DoNotTransfer }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Java.Lang
{
    public class Object
    {
        public Object() { Handle = GCHandle.ToIntPtr(GCHandle.Alloc(this)); }
        public IntPtr Handle { get; }
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : Object => (T)GCHandle.FromIntPtr(handle).Target;
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : Object => GetObject<T>(handle, transfer);
    }
}

namespace AndroidX.Core.App
{
    public static class NotificationCompat
    {
        public class Builder
        {
            readonly Notification notification = new();

            public Builder(Context context) { }
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetContentTitle(string title) { notification.Title = title; return this; }
            public Builder SetContentText(string text) { notification.Text = text; return this; }
            public Builder SetContentIntent(PendingIntent intent) { notification.ContentIntent = intent; return this; }
            public Builder SetAutoCancel(bool autoCancel) => this;
            public Builder SetChannelId(string channelId) => this;
            public Notification Build() => notification;
        }
    }
}

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Service
    {
        public virtual void OnNewToken(string token) { }
        public virtual void OnMessageReceived(RemoteMessage message) { }
    }

    public class RemoteMessage
    {
        readonly Notification notification;

        public RemoteMessage(IDictionary<string, string> data, string title, string body) { Data = data; notification = new() { Title = title, Body = body }; }
        public IDictionary<string, string> Data { get; }
        /// <summary>
        /// Never null in this stub, while Firebase gives null for a data-only message.
        /// </summary>
        public Notification GetNotification() => notification;

        public class Notification
        {
            public string Title, Body;
        }
    }
}

namespace Android.Gms.Ads
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new();
        }
    }
}

namespace Android.Gms.Ads.AppOpen
{
    public class AppOpenAd : Java.Lang.Object
    {
        public const int AppOpenAdOrientationPortrait = 1;

        // Once an ad is in, calls onAdLoaded through the handler that [Register] names, as the ad service does.
        public static void Load(Context context, string adUnitId, AdRequest request, int orientation, AppOpenAdLoadCallback loadCallback)
        {
            // Runs at once on the caller and never fails, whereas the Google Mobile Ads SDK loads
            // over the network and may report a failure instead.
            var method = loadCallback.GetType().GetMethod("OnAdLoaded").GetBaseDefinition();
            var handler = (Action<IntPtr, IntPtr, IntPtr>)method.DeclaringType.GetMethod(method.GetCustomAttribute<RegisterAttribute>().Connector, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            handler(IntPtr.Zero, loadCallback.Handle, new AppOpenAd().Handle);
        }

        public void Show(Activity activity) => Console.WriteLine($"app open ad shown over {activity.GetType().Name}");

        public abstract class AppOpenAdLoadCallback : Java.Lang.Object { }
    }
}

namespace Xamarin.Forms
{
    public class Element { }

    public class Editor : Element { }

    public class Page : Element
    {
        public PageNavigation Navigation { get; } = new();
    }

    public class PageNavigation
    {
        public List<Page> NavigationStack { get; } = new();
        public Task PushAsync(Page page) { NavigationStack.Add(page); return Task.CompletedTask; }
    }

    public class ContentPage : Page { }

    public class NavigationPage : Page
    {
        public NavigationPage(Page root) { Navigation.PushAsync(root); }
    }

    public class Application
    {
        public Application() { Current = this; }
        public static Application Current { get; private set; }
        public Page MainPage { get; set; }
    }

    public static class Device
    {
        /// <summary>
        /// Runs the action at once on the calling thread, whereas Xamarin.Forms queues it for the
        /// UI thread.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action) => action();
    }

    public static class DependencyService
    {
        static readonly Dictionary<Type, object> services = new();

        public static void Register<TInterface, TImpl>() where TImpl : TInterface, new() => services[typeof(TInterface)] = new TImpl();
        /// <summary>
        /// An unregistered type throws KeyNotFoundException here, where Xamarin.Forms gives null.
        /// </summary>
        public static T Get<T>() => (T)services[typeof(T)];
    }

    public class ExportRendererAttribute : Attribute
    {
        public ExportRendererAttribute(Type handler, Type target) { }
    }

    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle) { }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        protected void LoadApplication(Application application) { }
    }

    public class EditorRenderer
    {
        Editor element;

        public EditorRenderer(Context context) { }
        public EditText Control { get; private set; }

        /// <summary>
        /// The event carries only the old element, and the field is set after it; Xamarin.Forms
        /// sets the new element first and passes both.
        /// </summary>
        public void SetElement(Editor element) { OnElementChanged(new ElementChangedEventArgs<Editor>(this.element)); this.element = element; }
        protected virtual void OnElementChanged(ElementChangedEventArgs<Editor> e) { Control ??= new EditText(); }
    }

    public class ElementChangedEventArgs<T> : EventArgs
    {
        public ElementChangedEventArgs(T oldElement) { OldElement = oldElement; }
        public T OldElement { get; }
    }
}

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        /// <summary>
        /// Values live only in memory for this process, while Xamarin.Essentials stores them on the
        /// device.
        /// </summary>
        static readonly Dictionary<string, string> values = new();

        public static string Get(string key, string defaultValue) => values.GetValueOrDefault(key, defaultValue);
        public static void Set(string key, string value) => values[key] = value;
    }
}
