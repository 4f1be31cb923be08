/*
 * Data tree that exposes the selected node as a bindable property kept in step with the tree's
 * active node. Setting SelectedNode makes that node active, and a new active node is copied into
 * SelectedNode; the inequality checks on both sides end the loop after one round. SelectTreeNode
 * lets callers pick the initial node from data by searching for a TreeItem marked as selected.
 */
using System.Windows;
using System.Windows.Controls;
using Device.Resources.Classes;
using Infragistics.Controls.Menus;


namespace Device.Resources.Controls
{
    /// <summary>
    /// Data tree with a bindable selected node.
    /// </summary>
    public class XamDataTreeExtended : XamDataTree
    {
        #region Constructor
        public XamDataTreeExtended()
        {
        }
        #endregion

        #region Properties
        public static readonly DependencyProperty SelectedNodeProperty =
          DependencyProperty.Register("SelectedNode", typeof(XamDataTreeNode), typeof(XamDataTreeExtended),
                                      new PropertyMetadata(SelectedNodeChanged));

        /// <summary>
        /// Selected node.
        /// </summary>
        public XamDataTreeNode SelectedNode
        {
            get { return (XamDataTreeNode)GetValue(SelectedNodeProperty); }
            set { SetValue(SelectedNodeProperty, value);}
        }

        #endregion

        #region Methods
        // Select the node whose item is marked as selected.
        public bool SelectTreeNode()
        {
            // Returns false for a null or empty tree, otherwise the result of the search.
            if (Nodes != null)
            {
                if (Nodes.Count > 0)
                    return SelectNode(Nodes);
            }

            return false;
        }

        private bool SelectNode(XamDataTreeNodesCollection treeNodes)
        {
            if (treeNodes == null) return false;

            // Depth-first, pre-order: a node is checked before its children, and the first match
            // ends the whole search, so with several selected items only the earliest in that
            // order is chosen. Nodes whose data isn't a TreeItem are skipped, but their children
            // are still searched.
            foreach (XamDataTreeNode node in treeNodes)
            {
                var item = node.Data as TreeItem;
                if (item != null)
                {
                    if (item.IsSelected != null && item.IsSelected.Value)
                    {
                        node.IsSelected = true;

                        if (SelectedNode != node)
                            SelectedNode = node;
 
                        return true;
                    }
                }
                var res = SelectNode(node.Nodes);
                if (res)
                    return true;
            }
            return false;
        }

        #endregion

        #region Events
        // Event Change Selected Node.
        private static void SelectedNodeChanged(DependencyObject s, DependencyPropertyChangedEventArgs args)
        {
            XamDataTreeExtended st = s as XamDataTreeExtended;
            if (st != null)
            {
                var newNode = args.NewValue as XamDataTreeNode;
                // A null new value leaves ActiveNode as it is, so clearing SelectedNode does not
                // deactivate the node.
                if (newNode != null)
                {
                    if (st.ActiveNode != newNode)
                        st.ActiveNode = newNode;
                }

                st.OnPropertyChanged("SelectedNode");
            }
        }

        /// <summary>
        ///  Change Selected Node by Click.
        /// </summary>
        protected override void OnActiveNodeChanged(ActiveNodeChangedEventArgs args)
        {
            // When no node is active, SelectedNode keeps its last node.
            if (ActiveNode != null)
            {
                if (SelectedNode != ActiveNode)
                    SelectedNode = ActiveNode;
            }
            
            base.OnActiveNodeChanged(args);
        }
        #endregion
    }
}
