// Stand-in for Android: the device that runs the app on the stand-in (activity stack, UI thread, toasts,
// opened links, crashes) and drives it as a user would; used by the console device and by the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    public sealed class Device : IDisposable
    {
        // The device of the calling thread (threads started by the app inherit it), else the last started.
        private static readonly AsyncLocal<Device> local = new AsyncLocal<Device>();
        private static Device last;

        private Looper looper;
        private readonly List<Activity> stack = new List<Activity>();
        private readonly List<string> toasts = new List<string>();
        private readonly List<string> links = new List<string>();
        private readonly List<string> crashes = new List<string>();
        private int shownToasts, shownLinks, shownCrashes;

        internal readonly ResourceTable Resources;
        internal readonly Application Application = new Application();
        internal readonly Dictionary<string, object> Preferences = new Dictionary<string, object>();

        private Device(Assembly app)
        {
            Resources = new ResourceTable(app);
        }

        internal static Device Current
        {
            get
            {
                Device device = local.Value ?? last;
                if (device == null) throw new InvalidOperationException("No device is running");
                return device;
            }
        }

        // A fresh install: empty preferences and activity stack, a new UI thread, the launcher activity started.
        public static Device Start(Assembly app)
        {
            return Start(app, null);
        }

        public static Device Start(Assembly app, Type act)
        {
            Device device = new Device(app);
            local.Value = device;
            last = device;
            device.looper = new Looper(device.Crash);
            Type launcher = act ?? app.GetTypes().First(t =>
            {
                ActivityAttribute attribute = t.GetCustomAttribute<ActivityAttribute>();
                return attribute != null && attribute.MainLauncher;
            });
            device.looper.Post(() => device.Launch(launcher, new Intent(device.Application, launcher)));
            device.Idle();
            return device;
        }

        public Activity Top
        {
            get { return looper.Invoke(() => stack.LastOrDefault()); }
        }

        public Dialog OpenDialog
        {
            get { return looper.Invoke(() => TopDialog()); }
        }

        public PopupMenu OpenMenu
        {
            get { return looper.Invoke(() => stack.Count == 0 ? null : stack[stack.Count - 1].OpenMenu); }
        }

        public IList<string> Toasts
        {
            get { lock (toasts) return toasts.ToArray(); }
        }

        public IList<string> Links
        {
            get { lock (links) return links.ToArray(); }
        }

        public IList<string> Crashes
        {
            get { lock (crashes) return crashes.ToArray(); }
        }

        public View Find(string idName)
        {
            return looper.Invoke(() => FindAll(idName).FirstOrDefault());
        }

        public void Type(string idName, string text)
        {
            Act(() => Require<EditText>(idName).Text = text);
        }

        public void Click(string idName)
        {
            Act(() =>
            {
                View view = Require<View>(idName);
                looper.Guard(() => view.PerformClick());
            });
        }

        public void Check(string idName)
        {
            Act(() =>
            {
                CheckBox box = Require<CheckBox>(idName);
                looper.Guard(() => box.PerformClick());
            });
        }

        public void Rate(string idName, float n)
        {
            Act(() => Require<RatingBar>(idName).Rating = n);
        }

        public void Select(string spinnerIdName, int pos)
        {
            Act(() =>
            {
                Spinner spinner = Require<Spinner>(spinnerIdName);
                if (spinner.Adapter == null || pos < 0 || pos >= spinner.Adapter.Count)
                    throw new ArgumentOutOfRangeException("pos", spinnerIdName + " has no item " + pos);
                spinner.SetSelection(pos);
            });
        }

        public void ClickItem(string listIdName, int pos)
        {
            Act(() =>
            {
                ListView list = Require<ListView>(listIdName);
                if (list.Adapter == null || pos < 0 || pos >= list.Adapter.Count)
                    throw new ArgumentOutOfRangeException("pos", listIdName + " has no row " + pos);
                looper.Guard(() => list.PerformItemClick(list.Adapter.GetView(pos, null, list), pos, list.Adapter.GetItemId(pos)));
            });
        }

        // Presses the open dialog's button: its handler runs, then the dialog is dismissed.
        public void Button(bool positive)
        {
            Act(() =>
            {
                AlertDialog dialog = TopDialog() as AlertDialog;
                if (dialog == null) throw new InvalidOperationException("No dialog with buttons is open");
                string text = positive ? dialog.PositiveText : dialog.NegativeText;
                if (text == null) throw new InvalidOperationException("The dialog has no " + (positive ? "positive" : "negative") + " button");
                EventHandler<DialogClickEventArgs> handler = positive ? dialog.PositiveHandler : dialog.NegativeHandler;
                if (handler != null) looper.Guard(() => handler(dialog, new DialogClickEventArgs(positive ? -1 : -2)));
                ((Activity)dialog.Context).Dialogs.Remove(dialog);
            });
        }

        public void Menu(string itemIdName)
        {
            Act(() =>
            {
                PopupMenu menu = stack.Count == 0 ? null : stack[stack.Count - 1].OpenMenu;
                if (menu == null) throw new InvalidOperationException("No popup menu is open");
                int id = Id(itemIdName);
                IMenuItem item = ((Android.Views.Menu)menu.Menu).Items.FirstOrDefault(i => i.ItemId == id);
                if (item == null) throw new InvalidOperationException("The open menu has no item " + itemIdName);
                looper.Guard(() => menu.Choose(item));
            });
        }

        public void Back()
        {
            Act(() =>
            {
                if (stack.Count == 0) throw new InvalidOperationException("No activity is running");
                Activity top = stack[stack.Count - 1];
                Dialog dialog = TopDialog();
                if (dialog != null)
                {
                    if (dialog.Cancelable) top.Dialogs.Remove(dialog);
                }
                else if (top.OpenMenu != null)
                {
                    top.OpenMenu = null;
                }
                else
                {
                    looper.Guard(() => top.OnBackPressed());
                }
            });
        }

        // Polls cond (on the UI thread) until it holds or the time is up.
        public bool WaitUntil(Func<bool> cond, int timeoutMs = 10000)
        {
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (true)
            {
                Idle();
                if (looper.Invoke(cond)) return true;
                if (DateTime.UtcNow > deadline) return false;
                Thread.Sleep(20);
            }
        }

        public void Idle()
        {
            looper.Idle();
        }

        public string Screen()
        {
            return looper.Invoke(Render);
        }

        public void Stop()
        {
            looper.Stop();
        }

        public void Dispose()
        {
            Stop();
        }

        // ----- the stand-in's side -----

        internal void Post(Action action)
        {
            looper.Post(action);
        }

        internal void RunOnUiThread(Action action)
        {
            if (looper.IsCurrent) action();
            else looper.Post(action);
        }

        internal void StartActivity(Context from, Intent intent)
        {
            if (intent.ActivityType != null)
            {
                // Android throws an AndroidRuntimeException in this case, not an
                // InvalidOperationException.
                if (!(from is Activity) && (intent.Flags & ActivityFlags.NewTask) == 0)
                    throw new InvalidOperationException("Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag. Is this really what you want?");
                // Apart from the check above, NewTask has no effect here: the activity joins the
                // device's one stack, while Android may place it in a separate task.
                looper.Post(() => Launch(intent.ActivityType, intent));
            }
            else if (intent.Action == Intent.ActionView && intent.Data != null)
            {
                // A view intent with data is only recorded as a link, where Android would hand it
                // to another app that handles the link.
                lock (links) links.Add(intent.Data.ToString());
            }
            else
            {
                // Android throws an ActivityNotFoundException for an intent no activity handles,
                // not an InvalidOperationException.
                throw new InvalidOperationException("No Activity found to handle Intent { act=" + intent.Action + " }");
            }
        }

        private void Launch(Type type, Intent intent)
        {
            Activity activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            stack.Add(activity);
            // Only create and resume run here, where Android also calls start and pauses and stops
            // the activity underneath.
            activity.PerformCreate();
            if (stack.Contains(activity) && !activity.Finishing) activity.PerformResume();
        }

        internal void Finish(Activity activity)
        {
            activity.Finishing = true;
            looper.Post(() =>
            {
                int index = stack.IndexOf(activity);
                if (index < 0) return;
                stack.RemoveAt(index);
                if (index == stack.Count && stack.Count > 0) stack[stack.Count - 1].PerformResume();
            });
        }

        internal void AddToast(string text)
        {
            // Toasts are only recorded and never time out, unlike Android, which shows each one on
            // screen for a limited time.
            lock (toasts) toasts.Add(text);
        }

        internal void ShowMenu(Context context, PopupMenu menu)
        {
            Activity owner = context as Activity;
            if (owner != null) RunOnUiThread(() => owner.OpenMenu = menu);
        }

        internal void DismissMenu(PopupMenu menu)
        {
            RunOnUiThread(() =>
            {
                foreach (Activity activity in stack)
                    if (activity.OpenMenu == menu) activity.OpenMenu = null;
            });
        }

        private void Crash(Exception e)
        {
            // The crash is recorded and the device keeps running, whereas an uncaught exception on
            // Android's main thread ends the app's process.
            lock (crashes) crashes.Add(e.GetType().FullName + ": " + e.Message);
            Console.Error.WriteLine("crash on the UI thread: " + e);
        }

        // ----- the driver's helpers (UI thread) -----

        private void Act(Action action)
        {
            looper.Invoke(() => { action(); return true; });
            Idle();
        }

        private Dialog TopDialog()
        {
            if (stack.Count == 0) return null;
            return stack[stack.Count - 1].Dialogs.LastOrDefault();
        }

        private int Id(string idName)
        {
            int id;
            if (Resources.TryValue("Id", idName, out id)) return id;
            if (int.TryParse(idName, out id)) return id;
            throw new ArgumentException("No id named " + idName);
        }

        // A view is named by its id name or number; a button the code builds without an id (Process Order,
        // Place Order) by its text.
        private IEnumerable<View> FindAll(string idName)
        {
            int id;
            bool byId = Resources.TryValue("Id", idName, out id) || int.TryParse(idName, out id);
            Func<View, bool> match = byId ? v => v.Id == id : (Func<View, bool>)(v => v is Button && v.Id == -1 && ((Button)v).Text == idName);
            Dialog dialog = TopDialog();
            List<View> found = new List<View>();
            if (dialog != null && dialog.View != null) Collect(dialog.View, match, found);
            if (found.Count == 0 && stack.Count > 0 && stack[stack.Count - 1].ContentView != null)
                Collect(stack[stack.Count - 1].ContentView, match, found);
            if (found.Count == 0 && !byId)
                throw new ArgumentException("No id named " + idName);
            return found;
        }

        private static void Collect(View view, Func<View, bool> match, List<View> found)
        {
            if (match(view)) found.Add(view);
            ViewGroup group = view as ViewGroup;
            if (group == null) return;
            for (int i = 0; i < group.ChildCount; i++) Collect(group.GetChildAt(i), match, found);
        }

        private T Require<T>(string idName) where T : View
        {
            List<View> all = FindAll(idName).ToList();
            if (all.Count == 0) throw new InvalidOperationException("No view " + idName + " on the screen");
            T view = all.OfType<T>().FirstOrDefault();
            if (view == null) throw new InvalidOperationException("View " + idName + " is a " + all[0].GetType().Name + ", not a " + typeof(T).Name);
            for (View v = view; v != null; v = v.Parent)
                if (v.Visibility != ViewStates.Visible) throw new InvalidOperationException("View " + idName + " is not visible");
            return view;
        }

        // ----- the screen as text -----

        private string Render()
        {
            StringBuilder text = new StringBuilder();
            Activity top = stack.LastOrDefault();
            if (top == null)
            {
                text.AppendLine("== (no activity: the app is closed)");
            }
            else
            {
                ActivityAttribute attribute = top.GetType().GetCustomAttribute<ActivityAttribute>();
                text.AppendLine("== " + (attribute != null && attribute.Label != null ? attribute.Label : top.GetType().Name) + " (" + top.GetType().Name + ")");
                if (top.ContentView != null) RenderView(text, top.ContentView, "");
                Dialog dialog = TopDialog();
                if (dialog != null)
                {
                    AlertDialog alert = dialog as AlertDialog;
                    text.AppendLine("-- dialog" + (dialog.Title != null ? ": " + dialog.Title : ""));
                    if (alert != null && alert.Message != null) text.AppendLine("   " + alert.Message);
                    if (dialog.View != null) RenderView(text, dialog.View, "   ");
                    if (alert != null && alert.PositiveText != null) text.AppendLine("   [positive] " + alert.PositiveText);
                    if (alert != null && alert.NegativeText != null) text.AppendLine("   [negative] " + alert.NegativeText);
                }
                if (top.OpenMenu != null)
                {
                    text.AppendLine("-- menu");
                    foreach (IMenuItem item in ((Android.Views.Menu)top.OpenMenu.Menu).Items)
                        text.AppendLine("   " + Resources.Name("Id", item.ItemId) + ": " + ((Android.Views.MenuItem)item).Title);
                }
            }
            News(text, "toast", toasts, ref shownToasts);
            News(text, "link", links, ref shownLinks);
            News(text, "crash", crashes, ref shownCrashes);
            return text.ToString();
        }

        private static void News(StringBuilder text, string kind, List<string> list, ref int shown)
        {
            lock (list)
            {
                for (; shown < list.Count; shown++) text.AppendLine("** " + kind + ": " + list[shown]);
            }
        }

        private void RenderView(StringBuilder text, View view, string indent)
        {
            if (view.Visibility != ViewStates.Visible) return;
            string content = Content(view);
            if (view.Id != -1 || content != "")
            {
                string name = view.Id == -1 ? "-" : Resources.Name("Id", view.Id) ?? view.Id.ToString();
                text.AppendLine(indent + name + " " + view.GetType().Name + (content == "" ? "" : " " + content));
            }
            ListView list = view as ListView;
            if (list != null && list.Adapter != null)
            {
                for (int i = 0; i < list.Adapter.Count; i++)
                {
                    text.AppendLine(indent + "  [" + i + "]");
                    View row = null;
                    int position = i;
                    looper.Guard(() => row = list.Adapter.GetView(position, null, list));
                    if (row != null) RenderView(text, row, indent + "    ");
                }
            }
            ViewGroup group = view as ViewGroup;
            if (group == null) return;
            for (int i = 0; i < group.ChildCount; i++) RenderView(text, group.GetChildAt(i), indent);
        }

        private string Content(View view)
        {
            CheckBox box = view as CheckBox;
            if (box != null) return (box.Checked ? "[x] " : "[ ] ") + box.Text;
            TextView textView = view as TextView;
            if (textView != null) return textView.Text == "" ? "" : "\"" + textView.Text + "\"";
            ImageView image = view as ImageView;
            if (image != null && image.ImageResource != 0) return "@drawable/" + (Resources.Name("Drawable", image.ImageResource) ?? image.ImageResource.ToString());
            Spinner spinner = view as Spinner;
            if (spinner != null && spinner.SelectedItem != null) return "[" + spinner.SelectedItem + "]";
            RatingBar rating = view as RatingBar;
            if (rating != null) return rating.Rating + " stars";
            ListView listView = view as ListView;
            if (listView != null) return "(" + (listView.Adapter == null ? 0 : listView.Adapter.Count) + " rows)";
            return "";
        }
    }
}
