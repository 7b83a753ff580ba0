/*
 * Bridges the Java onAdLoaded callback of an app-open ad load to a C# virtual method. The runtime
 * gets the native handler through the registered connector method. That handler turns both Java
 * handles into managed objects and forwards the call to OnAdLoaded.
 */
using System;
using Android.Gms.Ads.AppOpen;
using Android.Runtime;

namespace TalraZo.Droid
{
    public abstract class AppOpenCallback : AppOpenAd.AppOpenAdLoadCallback
    {
        private static Delegate cb_onAdLoaded;

        [Register("onAdLoaded", "(Lcom/google/android/gms/ads/appopen/AppOpenAd;)V", "GetOnAdLoadedHandler")]
        public virtual void OnAdLoaded(AppOpenAd appOpenAd)
        {
        }

        private static Delegate GetOnAdLoadedHandler()
        {
            // The delegate is built only once and kept in the static field, so every instance
            // shares the same handler.
            if (cb_onAdLoaded == null)
            {
                cb_onAdLoaded = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_onAdLoaded);
            }
            return cb_onAdLoaded;
        }

        private static void n_onAdLoaded(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Both handles are looked up without taking ownership, so the Java side keeps its
            // references.
            var callback = Java.Lang.Object.GetObject<AppOpenCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var appOpenAd = Java.Lang.Object.GetObject<AppOpenAd>(native_p0, JniHandleOwnership.DoNotTransfer);
            callback.OnAdLoaded(appOpenAd);
        }
    }
}
