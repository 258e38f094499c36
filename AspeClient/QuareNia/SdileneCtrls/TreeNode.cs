using System;
using System.Collections.Generic;

namespace QuareNia.SdileneCtrls
{
    /// <summary>
    /// Uzel jednoduchého stromu (Tree): hodnota, potomci, rodič, hloubka a kořen.
    /// </summary>
    [Serializable]
    public class TreeNode<T>
    {
        public TreeNode()
        {
            Children = new TreeNodeList<T>(this);
        }

        public TreeNode(T value) : this()
        {
            Value = value;
        }

        public T Value { get; set; }

        public TreeNode<T> Parent { get; internal set; }

        public TreeNodeList<T> Children { get; private set; }

        /// <summary>Počet předků uzlu (kořen má hloubku 0).</summary>
        public int Depth
        {
            get { return Parent == null ? 0 : Parent.Depth + 1; }
        }

        /// <summary>Kořen stromu, v němž uzel je.</summary>
        public TreeNode<T> Root
        {
            get { return Parent == null ? this : Parent.Root; }
        }
    }

    /// <summary>Potomci uzlu; přidaný uzel dostane rodiče.</summary>
    [Serializable]
    public class TreeNodeList<T> : List<TreeNode<T>>
    {
        private readonly TreeNode<T> _parent;

        public TreeNodeList(TreeNode<T> parent)
        {
            _parent = parent;
        }

        public TreeNode<T> Add(T value)
        {
            TreeNode<T> node = new TreeNode<T>(value);
            node.Parent = _parent;
            base.Add(node);
            return node;
        }
    }
}
