// Stand-in for Android: Android.App (activities, the application, dialogs).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
    }

    public class Application : Context
    {
        public static Context Context
        {
            get { return Device.Current.Application; }
        }
    }

    public class Activity : Context
    {
        internal readonly List<Dialog> Dialogs = new List<Dialog>();
        internal View ContentView;
        internal Android.Widget.PopupMenu OpenMenu;
        internal bool Finishing;
        private LayoutInflater layoutInflater;

        public Intent Intent { get; set; }

        public LayoutInflater LayoutInflater
        {
            get { return layoutInflater ?? (layoutInflater = new LayoutInflater(this)); }
        }

        public MenuInflater MenuInflater
        {
            get { return new MenuInflater(); }
        }

        public override object GetSystemService(string name)
        {
            if (name == LayoutInflaterService) return LayoutInflater;
            return base.GetSystemService(name);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        internal void PerformCreate()
        {
            // The bundle is always null here, as on a fresh start. Android passes saved state when
            // it recreates an activity, which this stub never does.
            OnCreate(null);
        }

        internal void PerformResume()
        {
            OnResume();
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public void SetContentView(int layoutResID)
        {
            ContentView = LayoutInflater.Inflate(layoutResID, null);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return ContentView == null ? null : ContentView.FindViewById<T>(id);
        }

        public virtual void Finish()
        {
            Device.Current.Finish(this);
        }

        public void RunOnUiThread(Action action)
        {
            Device.Current.RunOnUiThread(action);
        }
    }

    public class Dialog
    {
        internal bool Cancelable = true;
        internal View View;
        internal string Title;

        public Dialog(Context context)
        {
            Context = context;
        }

        public Context Context { get; private set; }

        public void SetCancelable(bool flag)
        {
            Cancelable = flag;
        }

        public virtual void Show()
        {
            Activity owner = Context as Activity;
            if (owner == null) throw new InvalidOperationException("Unable to add window -- token null is not valid; is your activity running?");
            Device.Current.RunOnUiThread(() =>
            {
                owner.Dialogs.Remove(this);
                owner.Dialogs.Add(this);
            });
        }

        public void Dismiss()
        {
            Activity owner = Context as Activity;
            if (owner != null) Device.Current.RunOnUiThread(() => owner.Dialogs.Remove(this));
        }
    }

    public class AlertDialog : Dialog
    {
        internal string Message;
        internal int Icon;
        internal string PositiveText;
        internal string NegativeText;
        internal EventHandler<DialogClickEventArgs> PositiveHandler;
        internal EventHandler<DialogClickEventArgs> NegativeHandler;

        protected AlertDialog(Context context) : base(context)
        {
        }

        public void SetMessage(string message)
        {
            Message = message;
        }

        public void SetView(View view)
        {
            View = view;
        }

        public class Builder
        {
            private readonly AlertDialog dialog;

            public Builder(Context context)
            {
                dialog = new AlertDialog(context);
            }

            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetIcon(int iconId) { dialog.Icon = iconId; return this; }
            public Builder SetView(View view) { dialog.View = view; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.Cancelable = cancelable; return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.PositiveText = text;
                dialog.PositiveHandler = handler;
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.NegativeText = text;
                dialog.NegativeHandler = handler;
                return this;
            }

            public AlertDialog Create()
            {
                // Returns the same dialog on every call, unlike Android, whose Create builds a new
                // dialog each time.
                return dialog;
            }

            public AlertDialog Show()
            {
                dialog.Show();
                return dialog;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context)
        {
        }
    }
}
