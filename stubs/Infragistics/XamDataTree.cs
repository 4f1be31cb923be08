// Stand-in for the Infragistics XamDataTree (not served): a plain WPF TreeView that keeps a node for
// each item of its ItemsSource (and of each item's Children) and reports the clicked one as ActiveNode.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Menus
{
    /// <summary>
    /// A node of the tree: the data item it shows and its child nodes.
    /// </summary>
    public class XamDataTreeNode
    {
        public XamDataTreeNode(object data)
        {
            Data = data;
            Nodes = new XamDataTreeNodesCollection();
        }

        public object Data { get; private set; }
        public bool IsSelected { get; set; }
        public XamDataTreeNodesCollection Nodes { get; private set; }
    }

    /// <summary>
    /// The nodes of one tree level.
    /// </summary>
    public class XamDataTreeNodesCollection : Collection<XamDataTreeNode>
    {
    }

    /// <summary>
    /// Carries the node that was active and the one that is active now.
    /// </summary>
    public class ActiveNodeChangedEventArgs : EventArgs
    {
        public XamDataTreeNode OriginalActiveTreeNode { get; set; }
        public XamDataTreeNode NewActiveTreeNode { get; set; }
    }

    /// <summary>
    /// Tree of nodes built from ItemsSource; items' "Children" property gives the next level.
    /// </summary>
    public class XamDataTree : TreeView, INotifyPropertyChanged
    {
        private XamDataTreeNode _activeNode;

        public XamDataTree()
        {
            Nodes = new XamDataTreeNodesCollection();
            SelectedItemChanged += (s, e) => ActiveNode = Find(Nodes, e.NewValue);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public XamDataTreeNodesCollection Nodes { get; private set; }

        public XamDataTreeNode ActiveNode
        {
            get { return _activeNode; }
            set
            {
                if (_activeNode == value)
                    return;
                var args = new ActiveNodeChangedEventArgs { OriginalActiveTreeNode = _activeNode, NewActiveTreeNode = value };
                _activeNode = value;
                if (value != null)
                    value.IsSelected = true;
                OnActiveNodeChanged(args);
            }
        }

        protected virtual void OnActiveNodeChanged(ActiveNodeChangedEventArgs args)
        {
            OnPropertyChanged("ActiveNode");
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            Nodes.Clear();
            Fill(Nodes, Items);
        }

        private static void Fill(XamDataTreeNodesCollection nodes, IEnumerable items)
        {
            foreach (var item in items)
            {
                var node = new XamDataTreeNode(item);
                if (item?.GetType().GetProperty("Children")?.GetValue(item) is IEnumerable children)
                    Fill(node.Nodes, children);
                nodes.Add(node);
            }
        }

        private static XamDataTreeNode Find(XamDataTreeNodesCollection nodes, object data)
        {
            foreach (var node in nodes)
            {
                if (Equals(node.Data, data))
                    return node;
                var child = Find(node.Nodes, data);
                if (child != null)
                    return child;
            }
            return null;
        }
    }
}
