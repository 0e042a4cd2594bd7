// Stand-in for Android: Android.Content (Context, Intent, shared preferences, dialog click arguments).
using System;
using System.Collections.Generic;
using Android.Content.PM;
using Android.Host;
using Android.Views;

namespace Android.Content
{
    public abstract class Context
    {
        public const string LayoutInflaterService = "layout_inflater";

        public virtual Context ApplicationContext
        {
            get { return Device.Current.Application; }
        }

        public virtual PackageManager PackageManager
        {
            get { return new PackageManager(); }
        }

        public virtual void StartActivity(Intent intent)
        {
            Device.Current.StartActivity(this, intent);
        }

        public virtual object GetSystemService(string name)
        {
            // Any service name other than the layout inflater gives null in this stub, whereas
            // Android also serves many other system services.
            if (name == LayoutInflaterService) return new LayoutInflater(this);
            return null;
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 268435456
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";

        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(Context packageContext, Type type)
        {
            // The context is ignored here, while on Android it supplies the package of the
            // component the intent names.
            ActivityType = type;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        internal Type ActivityType { get; private set; }
        internal string Action { get; private set; }
        internal Android.Net.Uri Data { get; private set; }
        internal ActivityFlags Flags { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { extras[name] = value; return this; }

        public bool GetBooleanExtra(string name, bool defaultValue)
        {
            object value;
            return extras.TryGetValue(name, out value) && value is bool ? (bool)value : defaultValue;
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; private set; }
    }

    public interface ISharedPreferences : IDisposable
    {
        ISharedPreferencesEditor Edit();
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        string GetString(string key, string defValue);
    }

    public interface ISharedPreferencesEditor : IDisposable
    {
        void Apply();
        bool Commit();
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutString(string key, string value);
    }
}
