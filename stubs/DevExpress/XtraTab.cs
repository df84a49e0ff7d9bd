// Stand-in for DevExpress.XtraTab: XtraTabControl is an owner-drawn TabControl whose headers show
// each page's image and text (the selected one in AppearancePage.HeaderActive's font) and, when
// HeaderButtons has Close, a close mark on the selected header that raises CloseButtonClick.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    [Flags]
    public enum TabButtons
    {
        Default = 0,
        Close = 1
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangedEventArgs : EventArgs
    {
        internal TabPageChangedEventArgs(XtraTabPage page)
        {
            Page = page;
        }

        public XtraTabPage Page { get; private set; }
    }

    public class PageAppearance
    {
        internal PageAppearance()
        {
            HeaderActive = new AppearanceObject();
        }

        public AppearanceObject HeaderActive { get; private set; }
    }

    public class XtraTabPage : TabPage
    {
        private Image image;

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                if (Parent != null)
                    Parent.Invalidate();
            }
        }
    }

    public class XtraTabPageCollection : IEnumerable
    {
        private readonly TabControl.TabPageCollection pages;

        internal XtraTabPageCollection(TabControl.TabPageCollection pages)
        {
            this.pages = pages;
        }

        public int Count
        {
            get { return pages.Count; }
        }

        public XtraTabPage this[int index]
        {
            get { return (XtraTabPage)pages[index]; }
        }

        public void Add(XtraTabPage page)
        {
            pages.Add(page);
        }

        public void Remove(XtraTabPage page)
        {
            pages.Remove(page);
        }

        public IEnumerator GetEnumerator()
        {
            return pages.GetEnumerator();
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private const int ImageSize = 16;
        private const int CloseSize = 10;
        private TabButtons headerButtons;

        public XtraTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
            Padding = new Point(ImageSize + CloseSize, 4);
            AppearancePage = new PageAppearance();
            AppearancePage.HeaderActive.Changed += delegate { Invalidate(); };
            TabPages = new XtraTabPageCollection(base.TabPages);
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public event EventHandler CloseButtonClick;

        public PageAppearance AppearancePage { get; private set; }

        public TabButtons HeaderButtons
        {
            get { return headerButtons; }
            set { headerButtons = value; Invalidate(); }
        }

        public new XtraTabPageCollection TabPages { get; private set; }

        public XtraTabPage SelectedTabPage
        {
            get { return (XtraTabPage)SelectedTab; }
            set { SelectedTab = value; }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        private bool HasClose
        {
            get { return (headerButtons & TabButtons.Close) != 0; }
        }

        private static Rectangle CloseBounds(Rectangle header)
        {
            return new Rectangle(header.Right - CloseSize - 4, header.Top + (header.Height - CloseSize) / 2, CloseSize, CloseSize);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedTabPage != null)
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(SelectedTabPage));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            XtraTabPage page = TabPages[e.Index];
            Rectangle bounds = e.Bounds;
            bool active = e.Index == SelectedIndex;
            AppearanceObject header = AppearancePage.HeaderActive;
            Font font = active && header.Options.UseFont && header.Font != null ? header.Font : Font;

            int left = bounds.Left + 3;
            if (page.Image != null)
            {
                e.Graphics.DrawImage(page.Image, left, bounds.Top + (bounds.Height - ImageSize) / 2, ImageSize, ImageSize);
                left += ImageSize + 2;
            }
            int right = bounds.Right - (active && HasClose ? CloseSize + 6 : 2);
            TextRenderer.DrawText(e.Graphics, page.Text, font, new Rectangle(left, bounds.Top, right - left, bounds.Height),
                ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);

            // The close mark is drawn inside the selected tab's own header here, whereas
            // DevExpress shows the HeaderButtons close button in the header's button area, apart
            // from the tabs.
            if (active && HasClose)
            {
                Rectangle mark = CloseBounds(bounds);
                using (Pen pen = new Pen(ForeColor, 2))
                {
                    e.Graphics.DrawLine(pen, mark.Left, mark.Top, mark.Right, mark.Bottom);
                    e.Graphics.DrawLine(pen, mark.Left, mark.Bottom, mark.Right, mark.Top);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (HasClose && SelectedIndex >= 0 && CloseBounds(GetTabRect(SelectedIndex)).Contains(e.Location))
                CloseButtonClick?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so designer code that wraps setup in them
        /// gets no deferred layout, unlike DevExpress, where the pair holds back and then applies
        /// the control's updates.
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
