/*
 * A list view item that carries a selected or unselected status and can attach a double-click
 * handler when it is built.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace GraphOfSystemDependencies.CustomControls
{
    public class ListViewItemForFilters : ListViewItem
    {
        /// <summary>
        /// Status is a plain public field, so changing it raises no change notification.
        /// </summary>
        public ItemStatus Status;
        
        public enum ItemStatus
        {
            Selected,
            Unselected
        }

        public ListViewItemForFilters() { }

        public ListViewItemForFilters(ItemStatus status, object content, MouseButtonEventHandler doubleClickEventHandler)
        {
            Status = status;
            Content = content;
            // This class never unsubscribes the caller's handler.
            MouseDoubleClick += doubleClickEventHandler;
        }
    }
}
