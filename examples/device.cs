/*
 * Drives the Android app from standard input. It stores args[0] as the UserId preference and
 * launches MainActivity. It then runs one command per input line against the Firebase service, the
 * shown notifications, a registered dependency service or an editor renderer, and prints a state
 * line after each.
 */
#:project ../src/TalraZo.Droid.csproj
// Plays the device: README lists its events.
using Android.App;
using Android.Content;
using Firebase.Messaging;
using TalraZo;
using TalraZo.Droid;
using Xamarin.Essentials;
using Xamarin.Forms;

Preferences.Set("UserId", args[0]);
var context = Android.App.Application.Context;
context.StartActivity(new Intent(context, typeof(MainActivity)));
var notifications = (NotificationManager)context.GetSystemService(Context.NotificationService);
var firebase = new FirebaseService();
string? line;
while ((line = Console.ReadLine()) != null)
{
    // Splitting into at most five pieces keeps the spaces inside the last piece: "message 7 3 Hi
    // there you" gives sender 7, receiver 3, title Hi and body "there you".
    var words = line.Split(' ', 5);
    switch (words[0])
    {
        case "token": firebase.OnNewToken(words[1]); break;
        case "message": firebase.OnMessageReceived(new RemoteMessage(new Dictionary<string, string> { ["senderId"] = words[1], ["receiverId"] = words[2] }, words[3], words[4])); break;
        case "tap": notifications.Shown.Values.Last().ContentIntent.Send(); break;
        case "version": Console.WriteLine(DependencyService.Get<IAppVersion>().GetVersionNumber()); break;
        // Substring(4) drops the four characters of "log " and keeps the rest of the line
        // unchanged.
        case "log": DependencyService.Get<IDebugger>().WriteLine(line.Substring(4)); break;
        case "clear": DependencyService.Get<INotification>().ClearAll(); break;
        case "editor":
            var renderer = new BorderlessEditorRenderer(context);
            renderer.SetElement(new Editor());
            Console.WriteLine("editor background: " + (renderer.Control.Background ?? "none"));
            break;
    }
    var page = Xamarin.Forms.Application.Current.MainPage;
    // Takes the last page pushed on the main page's stack, or the main page itself when that stack
    // is empty.
    var top = page.Navigation.NavigationStack.LastOrDefault() ?? page;
    // Prints the top page's type name first, then each shown notification as "title: text", joined
    // by "; ". This runs after every line, including an unknown command.
    Console.WriteLine(string.Join("; ", notifications.Shown.Values.Select(n => $"{n.Title}: {n.Text}").Prepend(top.GetType().Name)));
}
