using System;

namespace QuareNia.SdileneCtrls
{
    /// <summary>
    /// Jednoducha implementace stromu
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public class Tree<T> : TreeNode<T>
    {
        /// <summary>
        /// All tree behaviour comes from TreeNode, so the tree is its own root node.
        /// </summary>
        public Tree() : base() { }
    }
}
