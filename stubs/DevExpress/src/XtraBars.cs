// Stands in for DevExpress XtraBars: the bars become a MenuStrip, ToolStrips and a StatusStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarCanDockStyle
    {
        Top,
        Bottom
    }

    /// <summary>
    /// Only Top and Bottom exist here, while DevExpress also has None, Left, Right and Standalone.
    /// </summary>
    public enum BarDockStyle
    {
        Top,
        Bottom
    }

    public enum BarStaticItemSize
    {
        None,
        Content
    }

    public enum BarLinkUserDefines
    {
        None
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>
    /// Carries nothing here, while the DevExpress arguments give the clicked Item and Link.
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
    }

    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }
    }

    /// <summary>
    /// One link of a bar or submenu to an item; BeginGroup puts a separator before it.
    /// </summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    /// <summary>
    /// A command; every strip item shown for it follows Caption and Enabled.
    /// </summary>
    public class BarItem
    {
        private readonly List<ToolStripItem> _shown = new List<ToolStripItem>();
        private string _caption = "";
        private bool _enabled = true;

        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                _shown.ForEach(t => t.Text = value);
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                _shown.ForEach(t => t.Enabled = value);
            }
        }

        public int Id { get; set; }
        public int ImageIndex { get; set; } = -1;
        public BarShortcut ItemShortcut { get; set; }
        public string Name { get; set; }

        public event ItemClickEventHandler ItemClick;

        internal void Show(ToolStripItem t)
        {
            t.Text = _caption;
            t.Enabled = _enabled;
            t.Click += (s, e) => ItemClick?.Invoke(this, new ItemClickEventArgs());
            _shown.Add(t);
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarSubItem : BarItem
    {
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
    }

    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; }
        public StringAlignment TextAlignment { get; set; }
    }

    /// <summary>
    /// These options are only stored, and the strips made from a bar ignore them. DevExpress uses
    /// them for the bar's drag border, size grip, close button and customization.
    /// </summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool UseWholeRow { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool DrawSizeGrip { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarOptions OptionsBar { get; } = new BarOptions();
    }

    /// <summary>
    /// A placeholder; the strips are docked on the form itself.
    /// </summary>
    public class BarDockControl : Control
    {
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController(IContainer container)
        {
            container.Add(this);
        }

        public string PaintStyleName { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// At EndInit puts MainMenu as a MenuStrip, StatusBar as a StatusStrip and the other bars as
    /// ToolStrips on Form, docked outside its other controls.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public List<Bar> Bars { get; } = new List<Bar>();
        public BarAndDockingController Controller { get; set; }
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }
        public object Images { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public Bar MainMenu { get; set; }
        public int MaxItemId { get; set; }
        public bool ShowFullMenus { get; set; }
        public Bar StatusBar { get; set; }
        public ToolTipController ToolTipController { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (Form == null)
            {
                return;
            }
            Form.SuspendLayout();
            foreach (BarDockControl c in DockControls)
            {
                c.Visible = false;
            }
            // Docking goes from the last control to the first, so the strips, added last, take
            // the edges; the top bars are added in reverse so the first bar is the outermost.
            for (int i = Bars.Count - 1; i >= 0; i--)
            {
                Bar bar = Bars[i];
                ToolStrip strip = bar == MainMenu ? new MenuStrip() : bar == StatusBar ? new StatusStrip() : new ToolStrip();
                strip.Text = bar.Text ?? bar.BarName;
                strip.Dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                AddLinks(strip.Items, bar.LinksPersistInfo, bar == MainMenu);
                Form.Controls.Add(strip);
                if (bar == MainMenu && Form is Form)
                {
                    ((Form)Form).MainMenuStrip = (MenuStrip)strip;
                }
            }
            Form.ResumeLayout();
        }

        private void AddLinks(ToolStripItemCollection items, List<LinkPersistInfo> links, bool inMenu)
        {
            foreach (LinkPersistInfo link in links)
            {
                if (link.BeginGroup && items.Count > 0)
                {
                    items.Add(new ToolStripSeparator());
                }
                items.Add(CreateItem(link.Item, inMenu));
            }
        }

        private ToolStripItem CreateItem(BarItem item, bool inMenu)
        {
            ToolStripItem t;
            BarSubItem sub = item as BarSubItem;
            BarStaticItem label = item as BarStaticItem;
            if (label != null)
            {
                ToolStripStatusLabel l = new ToolStripStatusLabel();
                // Here both None and Content map onto this check, and any size other than Content
                // fills the strip. In DevExpress, None keeps the item's set width and only Spring
                // fills.
                l.Spring = label.AutoSize != BarStaticItemSize.Content;
                l.TextAlign = label.TextAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft
                    : label.TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
                t = l;
            }
            else if (inMenu || sub != null)
            {
                ToolStripDropDownItem d = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
                if (sub != null)
                {
                    AddLinks(d.DropDownItems, sub.LinksPersistInfo, true);
                }
                if (item.ItemShortcut != null && d is ToolStripMenuItem)
                {
                    ((ToolStripMenuItem)d).ShortcutKeys = item.ItemShortcut.Key;
                }
                t = d;
            }
            else
            {
                t = new ToolStripButton();
            }
            ImageList images = Images as ImageList;
            if (images != null && item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count)
            {
                t.Image = images.Images[item.ImageIndex];
                if (!inMenu)
                {
                    t.DisplayStyle = ToolStripItemDisplayStyle.Image;
                }
            }
            item.Show(t);
            return t;
        }
    }
}
