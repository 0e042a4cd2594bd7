// Stand-in for Android: Android.Views (views, view groups, the layout and menu inflaters, menus).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Host;
using Android.Widget;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum GravityFlags
    {
        Center = 17
    }

    public class View
    {
        public View(Context context)
        {
            Context = context;
            Id = -1;
        }

        public Context Context { get; private set; }
        public virtual int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public object Tag { get; set; }
        public ViewGroup Parent { get; internal set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        internal int BackgroundResource { get; private set; }

        public event EventHandler Click;

        public virtual bool PerformClick()
        {
            EventHandler click = Click;
            if (click == null) return false;
            click(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// This is ignored here; Android stores the padding and lays the view out again.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        /// <summary>
        /// This only clears the recorded background resource here; Android sets a drawable of the
        /// given color as the background.
        /// </summary>
        public void SetBackgroundColor(Android.Graphics.Color color)
        {
            BackgroundResource = 0;
        }

        public void SetBackgroundResource(int resid)
        {
            BackgroundResource = resid;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewTraversal(id);
        }

        internal virtual View FindViewTraversal(int id)
        {
            return Id == id ? this : null;
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount
        {
            get { return children.Count; }
        }

        public View GetChildAt(int index)
        {
            return index >= 0 && index < children.Count ? children[index] : null;
        }

        public virtual void AddView(View child)
        {
            // This throws InvalidOperationException here, where Android throws
            // IllegalStateException with this message.
            if (child.Parent != null) throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            children.Add(child);
            child.Parent = this;
        }

        public void RemoveView(View view)
        {
            if (children.Remove(view)) view.Parent = null;
        }

        public void RemoveViewsInLayout(int start, int count)
        {
            for (int i = start; i < start + count; i++) children[i].Parent = null;
            children.RemoveRange(start, count);
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (View child in children)
            {
                View found = child.FindViewTraversal(id);
                if (found != null) return found;
            }
            return null;
        }

        public class LayoutParams
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    public class LayoutInflater
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        private static readonly Dictionary<string, Type> viewTypes = typeof(View).Assembly.GetTypes()
            .Where(t => typeof(View).IsAssignableFrom(t) && t.IsPublic && !t.IsAbstract && !t.IsGenericType)
            .ToDictionary(t => t.Name);

        private readonly Context context;

        internal LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context)
        {
            return (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            ResourceTable resources = Device.Current.Resources;
            XElement element = resources.Xml("Layout", resource).Root;
            View view = Build(element, resources);
            // Android also gives the view layout params generated by a given root, even when not
            // attaching; here LayoutParameters stay unset.
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        private View Build(XElement element, ResourceTable resources)
        {
            Type type;
            // Only the simple names of this assembly's public View types resolve here; Android
            // also accepts fully qualified class names.
            if (!viewTypes.TryGetValue(element.Name.LocalName, out type))
                throw new InvalidOperationException("Binary XML: Error inflating class " + element.Name.LocalName);
            View view = (View)Activator.CreateInstance(type, context);

            string id = (string)element.Attribute(android + "id");
            if (id != null) view.Id = resources.Value("Id", id.Substring(id.IndexOf('/') + 1));

            // A @string/ reference is shown literally here, where Android shows the referenced
            // string; layout sizes and other attributes not read below are ignored.
            string text = (string)element.Attribute(android + "text");
            TextView textView = view as TextView;
            if (text != null && textView != null) textView.Text = text;

            string visibility = (string)element.Attribute(android + "visibility");
            if (visibility == "invisible") view.Visibility = ViewStates.Invisible;
            else if (visibility == "gone") view.Visibility = ViewStates.Gone;

            string src = (string)element.Attribute(android + "src");
            ImageView image = view as ImageView;
            if (src != null && image != null) image.SetImageResource(resources.Value("Drawable", src.Substring(src.IndexOf('/') + 1)));

            ViewGroup group = view as ViewGroup;
            foreach (XElement child in element.Elements())
            {
                if (group == null) throw new InvalidOperationException(element.Name.LocalName + " cannot hold child views");
                group.AddView(Build(child, resources));
            }
            return view;
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    public interface IMenu
    {
    }

    internal sealed class MenuItem : IMenuItem
    {
        public int ItemId { get; set; }
        public string Title { get; set; }
    }

    internal sealed class Menu : IMenu
    {
        internal readonly List<IMenuItem> Items = new List<IMenuItem>();

    }

    public class MenuInflater
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        internal MenuInflater()
        {
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            ResourceTable resources = Device.Current.Resources;
            // Only top-level item elements are read; Android also inflates group and submenu
            // elements.
            foreach (XElement item in resources.Xml("Menu", menuRes).Root.Elements("item"))
            {
                string id = (string)item.Attribute(android + "id");
                ((Menu)menu).Items.Add(new MenuItem
                {
                    ItemId = id == null ? 0 : resources.Value("Id", id.Substring(id.IndexOf('/') + 1)),
                    Title = (string)item.Attribute(android + "title")
                });
            }
        }
    }
}
