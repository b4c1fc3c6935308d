// Stand-in for DevExpress.XtraBars (commercial, not to be had here): the popup menu behind
// a policy's TS button, with its buttons and their click. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public BarButtonItem Item { get; set; }
    }

    public class BarButtonItem
    {
        public string Caption { get; set; }
        public object Tag { get; set; }
        public event ItemClickEventHandler ItemClick;

        /// <summary>
        /// The host's click on the button
        /// </summary>
        public void PerformClick()
        {
            if (ItemClick != null)
                ItemClick(this, new ItemClickEventArgs { Item = this });
        }
    }

    public class BarItemLink
    {
        public BarButtonItem Item { get; set; }
        public bool BeginGroup { get; set; }
    }

    public class PopupMenu
    {
        public PopupMenu()
        {
            ItemLinks = new List<BarItemLink>();
        }

        public List<BarItemLink> ItemLinks { get; private set; }

        public BarItemLink AddItem(BarButtonItem item)
        {
            BarItemLink link = new BarItemLink { Item = item };
            ItemLinks.Add(link);
            return link;
        }
    }
}
