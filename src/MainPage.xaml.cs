/*
 * Hosts the department tree and its context menu. Opening the menu over a node makes that node the
 * selection, and one routed handler for all menu item clicks picks add, remove or edit by the
 * item's header text. Add and remove change the bound collections directly, and the tree follows
 * their change notifications; edit switches the selected node into inline editing.
 */
using System.Windows;
using System.Windows.Controls;

using Telerik.Windows;
using Telerik.Windows.Controls;

namespace SilverlightTreeViewEdit
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            // Registered on the tree, so clicks from any menu item inside it reach one handler.
            treeViewDepartments.AddHandler(RadMenuItem.ClickEvent, new RoutedEventHandler(this.OnMenuItemClicked));
        }

        private void ContextMenuOpened(object sender, RoutedEventArgs e)
        {
            RadTreeViewItem clickedItem = (sender as RadContextMenu).GetClickedElement<RadTreeViewItem>();
            // Opening the menu over empty space finds no node, so the menu is closed again.
            if (clickedItem == null)
            {
                (sender as RadContextMenu).IsOpen = false;
            }
            else if (!clickedItem.IsSelected)
            {
                // The clicked node replaces any earlier selection, so the chosen action applies to
                // that node.
                this.treeViewDepartments.SelectedItems.Clear();
                this.treeViewDepartments.SelectedItems.Add(clickedItem.Item);
            }
        }

        private void OnMenuItemClicked(object sender, RoutedEventArgs args)
        {
            RadRoutedEventArgs eventArgs = args as RadRoutedEventArgs;
            RadMenuItem menuItem = eventArgs.OriginalSource as RadMenuItem;
            if (menuItem == null)
            {
                return;
            }

            // Headers must match these strings exactly; any other header is ignored.
            switch (menuItem.Header.ToString())
            {
                case "Add New Item":
                    this.AddItem();
                    break;
                case "Remove Item":
                    this.RemoveItem();
                    break;
                case "Edit Item":
                    this.EditItem();
                    break;
            }
        }

        private void AddItem()
        {
            RadTreeViewItem parent = this.treeViewDepartments.SelectedContainer;
            // A root node holds an Organization whose children are Departments; every deeper node
            // holds a Department whose children are SubDepartments.
            if (parent.Item is Organization)
            {
                (parent.Item as Organization).Departments.Add(new Department("New Department"));
            }
            else
            {
                (parent.Item as Department).SubDepartments.Add(new Department("New Department"));
            }
            // Expanding the parent makes the new child visible at once.
            parent.IsExpanded = true;
        }

        private void RemoveItem()
        {
            // Each pass removes the first selected item from the collection that owns it, which
            // drops it from the tree so the selection count shrinks.
            while (this.treeViewDepartments.SelectedItems.Count > 0)
            {
                RadTreeViewItem item = this.treeViewDepartments.ContainerFromItemRecursive(this.treeViewDepartments.SelectedItems[0]);
                if (item == null)
                {
                    // When no container can be found for the selected item, removal stops and the
                    // remaining selection is left as it is.
                    return;
                }

                // Root nodes are removed from the tree's own source, and child nodes from their
                // parent node's source. Both sources are treated as IList.
                if (item.ParentItem != null)
                {
                    (item.ParentItem.ItemsSource as System.Collections.IList).Remove(item.Item);
                }
                else
                {
                    (this.treeViewDepartments.ItemsSource as System.Collections.IList).Remove(item.Item);
                }
            }
        }

        private void EditItem()
        {
            RadTreeViewItem item = this.treeViewDepartments.SelectedContainer;
            // Starts inline editing on the selected node.
            item.IsInEditMode = true;
        }
    }
}
