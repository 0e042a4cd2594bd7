// Stand-in for Android: Android.Widget (the widgets, adapters, toasts and popup menus the app uses).
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            /// <summary>
            /// The weight is dropped here; Android keeps it in the Weight field.
            /// </summary>
            public LayoutParams(int width, int height, float weight) : base(width, height)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context)
        {
        }

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context)
        {
        }

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(int width, int height, float initWeight) : base(width, height, initWeight)
            {
            }

            /// <summary>
            /// This starts at 0 here; Android's span defaults to 1.
            /// </summary>
            public int Span { get; set; }
        }
    }

    public class TextView : View
    {
        private string text = "";
        private IInputFilter[] filters = new IInputFilter[0];

        public TextView(Context context) : base(context)
        {
        }

        public string Text
        {
            get { return text; }
            set
            {
                string filtered = value ?? "";
                foreach (IInputFilter filter in filters) filtered = filter.Filter(filtered);
                text = filtered;
            }
        }

        public Android.Text.InputTypes InputType { get; set; }

        public void SetFilters(IInputFilter[] filters)
        {
            this.filters = filters;
            // This re-filters the current text here; on Android, new filters apply only to later
            // edits and to text set afterward.
            Text = text;
        }

        /// <summary>
        /// This is ignored here; Android changes the text color.
        /// </summary>
        public void SetTextColor(Android.Graphics.Color color)
        {
        }

        /// <summary>
        /// This is ignored here; Android shows or hides the cursor.
        /// </summary>
        public void SetCursorVisible(bool visible)
        {
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class CheckBox : Button
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public bool Checked { get; set; }

        /// <summary>
        /// This always returns true here; Android returns whether a click listener ran.
        /// </summary>
        public override bool PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
            return true;
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        internal int ImageResource { get; private set; }

        public void SetImageResource(int resId)
        {
            ImageResource = resId;
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }
    }

    public class RatingBar : View
    {
        public RatingBar(Context context) : base(context)
        {
        }

        private float rating;

        // Five stars, the widget's default.
        public float Rating
        {
            get { return rating; }
            // The value is clamped to 0..5 but not rounded here; Android also rounds it to the
            // step size, 0.5 by default.
            set { rating = Math.Max(0, Math.Min(5, value)); }
        }
    }

    public interface IAdapter
    {
        int Count { get; }
        object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    public abstract class BaseAdapter : IListAdapter, ISpinnerAdapter
    {
        public abstract int Count { get; }
        public abstract object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override object GetItem(int position)
        {
            return this[position];
        }
    }

    public class ArrayAdapter : BaseAdapter
    {
        private readonly Context context;
        private readonly int resource;
        private readonly int textViewResourceId;
        private readonly IList objects;

        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList objects)
        {
            this.context = context;
            this.resource = resource;
            this.textViewResourceId = textViewResourceId;
            this.objects = objects;
        }

        public override int Count
        {
            get { return objects.Count; }
        }

        public override object GetItem(int position)
        {
            return objects[position];
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public int GetPosition(object item)
        {
            return objects.IndexOf(item);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? LayoutInflater.From(context).Inflate(resource, parent, false);
            // A view that is not a TextView throws InvalidCastException here; Android throws
            // IllegalStateException saying ArrayAdapter requires a TextView.
            TextView text = textViewResourceId == 0 ? (TextView)view : view.FindViewById<TextView>(textViewResourceId);
            object item = GetItem(position);
            text.Text = item.ToString();
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects)
            : base(context, resource, textViewResourceId, new List<T>(objects))
        {
        }

        public int GetPosition(T item)
        {
            return base.GetPosition(item);
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        internal const int InvalidPosition = -1;

        protected AdapterView(Context context) : base(context)
        {
        }

        internal abstract IAdapter RawAdapter { get; }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public object GetItemAtPosition(int position)
        {
            IAdapter adapter = RawAdapter;
            return adapter == null || position < 0 ? null : adapter.GetItem(position);
        }

        internal bool PerformItemClick(View view, int position, long id)
        {
            EventHandler<ItemClickEventArgs> handler = ItemClick;
            if (handler == null) return false;
            handler(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        internal void FireItemSelected(View view, int position, long id)
        {
            EventHandler<ItemSelectedEventArgs> handler = ItemSelected;
            if (handler != null) handler(this, new ItemSelectedEventArgs(this, view, position, id));
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; private set; }
            public View View { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; private set; }
            public View View { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context)
        {
        }

        public IListAdapter Adapter { get; set; }

        internal override IAdapter RawAdapter
        {
            get { return Adapter; }
        }
    }

    public class Spinner : AdapterView
    {
        private ISpinnerAdapter adapter;
        private int selected = InvalidPosition;
        private int notified = InvalidPosition;
        private bool posted;

        public Spinner(Context context) : base(context)
        {
        }

        public ISpinnerAdapter Adapter
        {
            get { return adapter; }
            set
            {
                adapter = value;
                notified = InvalidPosition;
                selected = value != null && value.Count > 0 ? 0 : InvalidPosition;
                PostSelection();
            }
        }

        internal override IAdapter RawAdapter
        {
            get { return adapter; }
        }

        internal object SelectedItem
        {
            get { return GetItemAtPosition(selected); }
        }

        public void SetSelection(int position)
        {
            if (adapter == null || position < 0 || position >= adapter.Count) return;
            selected = position;
            PostSelection();
        }

        // As on Android, the listener hears of a selection once, after the current UI action.
        private void PostSelection()
        {
            if (posted) return;
            posted = true;
            Device.Current.Post(() =>
            {
                posted = false;
                if (selected == notified || selected == InvalidPosition) return;
                notified = selected;
                FireItemSelected(adapter.GetView(selected, null, this), selected, adapter.GetItemId(selected));
            });
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast
    {
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// The duration is ignored here; Android keeps a short or long toast on screen for
        /// different times.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text);
        }

        public void Show()
        {
            Device.Current.AddToast(text);
        }
    }

    public class PopupMenu
    {
        private readonly Context context;
        private readonly Menu menu = new Menu();

        /// <summary>
        /// The anchor is ignored here; Android shows the menu next to it.
        /// </summary>
        public PopupMenu(Context context, View anchor)
        {
            this.context = context;
        }

        public IMenu Menu
        {
            get { return menu; }
        }

        public MenuInflater MenuInflater
        {
            get { return new MenuInflater(); }
        }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public void Inflate(int menuRes)
        {
            MenuInflater.Inflate(menuRes, menu);
        }

        public void Show()
        {
            Device.Current.ShowMenu(context, this);
        }

        internal void Dismiss()
        {
            Device.Current.DismissMenu(this);
        }

        internal void Choose(IMenuItem item)
        {
            Dismiss();
            EventHandler<MenuItemClickEventArgs> handler = MenuItemClick;
            if (handler != null) handler(this, new MenuItemClickEventArgs(item));
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(IMenuItem item)
            {
                Item = item;
            }

            public IMenuItem Item { get; private set; }
        }
    }
}
