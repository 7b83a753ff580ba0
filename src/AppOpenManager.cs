/*
 * Loads a portrait app-open ad and shows it on the stored activity as soon as the load succeeds.
 * The class acts as its own load callback, so calling Fetch starts the whole chain.
 */
using Android.Gms.Ads;
using Android.Gms.Ads.AppOpen;
using static Android.Gms.Ads.AppOpen.AppOpenAd;

namespace TalraZo.Droid
{
    public class AppOpenManager : AppOpenCallback
    {
        public Android.App.Activity activity;
        public Android.Content.Context context;

        public AppOpenManager(Android.App.Activity a, Android.Content.Context c)
        {
            activity = a;
            context = c;
        }

        public void Fetch()
        {
            // The load uses the stored context, while the ad is later shown on the stored
            // activity.
            AppOpenAd.Load(context, 
                "YOUR_AD_UNIT_ID",
                new AdRequest.Builder().Build(), AppOpenAd.AppOpenAdOrientationPortrait, this);
        }
        public void Show(AppOpenAd appOpenAd)
        {
            appOpenAd.Show(activity);
        }

        /// <summary>
        /// Each successful load is shown at once, with no caching of the ad.
        /// </summary>
        public override void OnAdLoaded(AppOpenAd appOpenAd)
        {
            Show(appOpenAd);
        }
    }
}
