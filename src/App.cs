/*
 * Declares the shared Xamarin.Forms app, which starts on an empty LoginPage inside a
 * NavigationPage so that other pages can be pushed. It also declares a page holding one Contact
 * and the service interfaces the Android activity registers.
 */
using Xamarin.Forms;

namespace TalraZo
{
    public class App : Application
    {
        public App()
        {
            MainPage = new NavigationPage(new LoginPage());
        }
    }

    public class LoginPage : ContentPage
    {
    }

    public class TalkPage : ContentPage
    {
        public TalkPage(Contact contact)
        {
            CurrentContact = contact;
        }

        public Contact CurrentContact { get; }
    }

    public class Contact
    {
        public int contact_id { get; set; }
    }

    public interface IAppVersion
    {
        string GetVersionNumber();
    }

    public interface IDebugger
    {
        void WriteLine(string message);
    }

    public interface INotification
    {
        void ClearAll();
    }
}
