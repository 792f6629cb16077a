// Stands in for DevExpress XtraNavBar: a panel listing each group's caption and its links.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class XP2ViewInfoRegistrator
    {
    }
}

namespace DevExpress.XtraNavBar
{
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    /// <summary>
    /// Carries nothing here, while the DevExpress arguments give the clicked Link.
    /// </summary>
    public class NavBarLinkEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A command; every button shown for it follows Enabled.
    /// </summary>
    public class NavBarItem
    {
        private readonly List<Control> _shown = new List<Control>();
        private bool _enabled = true;

        public bool CanDrag { get; set; }
        /// <summary>
        /// The caption is copied to a button only at EndInit, so a later change does not show until
        /// EndInit runs again. DevExpress shows the new caption at once.
        /// </summary>
        public string Caption { get; set; } = "";
        public string Name { get; set; }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                _shown.ForEach(c => c.Enabled = value);
            }
        }

        public event NavBarLinkEventHandler LinkClicked;

        internal void Show(Control c)
        {
            c.Enabled = _enabled;
            c.Click += (s, e) => LinkClicked?.Invoke(this, new NavBarLinkEventArgs());
            _shown.Add(c);
        }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item)
        {
            Item = item;
        }

        public NavBarItem Item { get; }
    }

    public class NavBarGroup
    {
        public string Caption { get; set; } = "";
        public bool Expanded { get; set; }
        public string Name { get; set; }
        public List<NavBarItemLink> ItemLinks { get; } = new List<NavBarItemLink>();
    }

    public class NavPaneOptions
    {
        public int ExpandedWidth { get; set; }
    }

    /// <summary>
    /// At EndInit shows every group, expanded, as a caption followed by a button for each link.
    /// </summary>
    public class NavBarControl : Panel, ISupportInitialize
    {
        public NavBarControl()
        {
            AutoScroll = true;
            BackColor = SystemColors.Window;
        }

        public NavBarGroup ActiveGroup { get; set; }
        public string ContentButtonHint { get; set; }
        public List<NavBarGroup> Groups { get; } = new List<NavBarGroup>();
        public List<NavBarItem> Items { get; } = new List<NavBarItem>();
        public object LargeImages { get; set; }
        public object SmallImages { get; set; }
        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();
        public ToolTipController ToolTipController { get; set; }
        public object View { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            SuspendLayout();
            Controls.Clear();
            foreach (NavBarGroup group in Groups)
            {
                Label header = new Label();
                header.Text = group.Caption;
                header.Font = new Font(Font, FontStyle.Bold);
                header.BackColor = SystemColors.ActiveCaption;
                header.ForeColor = SystemColors.ActiveCaptionText;
                header.TextAlign = ContentAlignment.MiddleLeft;
                header.Height = 24;
                Add(header);
                foreach (NavBarItemLink link in group.ItemLinks)
                {
                    Button b = new Button();
                    b.Text = link.Item.Caption;
                    b.FlatStyle = FlatStyle.Flat;
                    b.FlatAppearance.BorderSize = 0;
                    b.ForeColor = SystemColors.HotTrack;
                    b.TextAlign = ContentAlignment.MiddleLeft;
                    b.Cursor = Cursors.Hand;
                    b.Height = 24;
                    link.Item.Show(b);
                    Add(b);
                }
            }
            ResumeLayout();
        }

        /// <summary>
        /// Docking goes from the last control to the first, so each new control is moved first.
        /// </summary>
        private void Add(Control c)
        {
            c.Dock = DockStyle.Top;
            Controls.Add(c);
            c.BringToFront();
        }
    }
}
