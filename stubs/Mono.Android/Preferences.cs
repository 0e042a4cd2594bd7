// Stand-in for Android: Android.Preferences (the app's default shared preferences, kept in memory per install).
using System.Collections.Generic;
using Android.Content;
using Android.Host;

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        /// <summary>
        /// The context is ignored here; Android uses it to find the package's default preferences
        /// file.
        /// </summary>
        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
        {
            return new SharedPreferences(Device.Current.Preferences);
        }

        private sealed class SharedPreferences : ISharedPreferences
        {
            private readonly Dictionary<string, object> store;

            public SharedPreferences(Dictionary<string, object> store)
            {
                this.store = store;
            }

            public ISharedPreferencesEditor Edit()
            {
                return new Editor(store);
            }

            public bool GetBoolean(string key, bool defValue)
            {
                return Get(key, defValue);
            }

            public int GetInt(string key, int defValue)
            {
                return Get(key, defValue);
            }

            public string GetString(string key, string defValue)
            {
                return Get(key, defValue);
            }

            private T Get<T>(string key, T defValue)
            {
                object value;
                lock (store)
                {
                    if (!store.TryGetValue(key, out value)) return defValue;
                }
                return (T)value;
            }

            public void Dispose()
            {
            }
        }

        // Changes wait in the editor until Apply or Commit, as on Android.
        private sealed class Editor : ISharedPreferencesEditor
        {
            private readonly Dictionary<string, object> store;
            private readonly Dictionary<string, object> changes = new Dictionary<string, object>();

            public Editor(Dictionary<string, object> store)
            {
                this.store = store;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value) { return Put(key, value); }
            public ISharedPreferencesEditor PutInt(string key, int value) { return Put(key, value); }
            public ISharedPreferencesEditor PutString(string key, string value) { return Put(key, value); }

            private ISharedPreferencesEditor Put(string key, object value)
            {
                lock (changes) changes[key] = value;
                return this;
            }

            public void Apply()
            {
                // This is the same as Commit here; Android's Apply writes to disk in the
                // background.
                Commit();
            }

            public bool Commit()
            {
                lock (changes)
                {
                    lock (store)
                    {
                        foreach (KeyValuePair<string, object> change in changes)
                        {
                            if (change.Value == null) store.Remove(change.Key);
                            else store[change.Key] = change.Value;
                        }
                    }
                    changes.Clear();
                }
                // This is always true here, as nothing is written to storage; Android returns
                // false when the disk write fails.
                return true;
            }

            public void Dispose()
            {
            }
        }
    }
}
