// Stand-in for the Syncfusion Xamarin packages SfRating.XForms, ListView.XForms (with
// Syncfusion.DataSource) and GridCommon.ScrollAxis: SfRating and SfListView are Forms views.
// SfListView lays its items out in rows of LayoutManager's span; VisualContainer.ScrollRows
// counts those rows (lines) and tells, through Changed, which one is the last visible.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfRating.XForms
{
    public class SfRating : View
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(SfRating), 0d, BindingMode.TwoWay);

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Plain properties here; in the library ItemCount, ItemSize and ReadOnly are bindable.
        /// </summary>
        public int ItemCount { get; set; } = 5;
        public double ItemSize { get; set; }
        public bool ReadOnly { get; set; }
    }
}

namespace Syncfusion.DataSource
{
    public class GroupDescriptor
    {
        public string PropertyName { get; set; }
    }

    public class DataSource
    {
        internal IEnumerable Source { get; set; }

        /// <summary>The items as shown, in order.</summary>
        public IReadOnlyList<object> DisplayItems =>
            Source == null ? new List<object>() : Source.Cast<object>().ToList();

        /// <summary>
        /// Kept but never applied: DisplayItems lists Source as it is, with no group headers,
        /// whereas Syncfusion's DataSource groups DisplayItems by these descriptors.
        /// </summary>
        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; } = new ObservableCollection<GroupDescriptor>();
    }
}

namespace Syncfusion.GridCommon.ScrollAxis
{
    public delegate void ScrollChangedEventHandler(object sender, ScrollChangedEventArgs e);

    public class ScrollChangedEventArgs : EventArgs
    {
    }

    public class ScrollAxisBase
    {
        readonly Func<int> lineCount;
        int lastBodyVisibleLineIndex = -1;

        internal ScrollAxisBase(Func<int> lineCount)
        {
            this.lineCount = lineCount;
        }

        public event ScrollChangedEventHandler Changed;

        /// <summary>Rows of the list: header, item rows, footer.</summary>
        public int LineCount => lineCount();

        /// <summary>Index of the last row on screen; the host sets it as it scrolls, which raises Changed.</summary>
        public int LastBodyVisibleLineIndex
        {
            get => lastBodyVisibleLineIndex;
            set
            {
                value = Math.Max(-1, Math.Min(value, LineCount - 1));
                if (value == lastBodyVisibleLineIndex)
                    return;
                lastBodyVisibleLineIndex = value;
                Changed?.Invoke(this, new ScrollChangedEventArgs());
            }
        }
    }
}

namespace Syncfusion.ListView.XForms
{
    using Syncfusion.GridCommon.ScrollAxis;

    public enum SelectionMode
    {
        None,
        Single,
        SingleDeselect,
        Multiple,
        Extended
    }

    public enum ItemType
    {
        Record,
        Header,
        Footer,
        GroupHeader,
        LoadMore
    }

    /// <summary>
    /// Carries only ItemData and ItemType; Syncfusion's arguments also give the item's index and
    /// the touch position.
    /// </summary>
    public class ItemHoldingEventArgs : EventArgs
    {
        public ItemHoldingEventArgs(object itemData, ItemType itemType)
        {
            ItemData = itemData;
            ItemType = itemType;
        }

        public object ItemData { get; }
        public ItemType ItemType { get; }
    }

    public abstract class LayoutBase
    {
        internal abstract int SpanCountOrOne { get; }
    }

    public class GridLayout : LayoutBase
    {
        public int SpanCount { get; set; } = 1;
        internal override int SpanCountOrOne => Math.Max(1, SpanCount);
    }

    public class VisualContainer
    {
        internal VisualContainer(Func<int> lineCount)
        {
            ScrollRows = new ScrollAxisBase(lineCount);
        }

        public ScrollAxisBase ScrollRows { get; }
    }

    public class SfListView : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfListView),
                propertyChanged: (b, o, n) => ((SfListView)b).DataSource.Source = n as IEnumerable);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView));

        public SfListView()
        {
            VisualContainer = new VisualContainer(LineCount);
        }

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public global::Syncfusion.DataSource.DataSource DataSource { get; } = new global::Syncfusion.DataSource.DataSource();
        public VisualContainer VisualContainer { get; }
        public LayoutBase LayoutManager { get; set; } = new GridLayout();
        public DataTemplate HeaderTemplate { get; set; }
        public DataTemplate FooterTemplate { get; set; }
        public bool IsStickyHeader { get; set; }
        public bool IsStickyFooter { get; set; }
        public bool IsScrollBarVisible { get; set; } = true;
        public double ItemSize { get; set; } = 40;
        public Thickness ItemSpacing { get; set; }
        public Color SelectionBackgroundColor { get; set; }
        public SelectionMode SelectionMode { get; set; } = SelectionMode.Single;

        /// <summary>Raised by the host when an item is held down.</summary>
        public event EventHandler<ItemHoldingEventArgs> ItemHolding;

        public void SendItemHolding(object itemData, ItemType itemType)
            => ItemHolding?.Invoke(this, new ItemHoldingEventArgs(itemData, itemType));

        int LineCount()
        {
            var span = LayoutManager?.SpanCountOrOne ?? 1;
            var rows = (DataSource.DisplayItems.Count + span - 1) / span;
            var header = HeaderTemplate == null || IsStickyHeader ? 0 : 1;
            var footer = FooterTemplate == null || IsStickyFooter ? 0 : 1;
            return header + rows + footer;
        }
    }
}
