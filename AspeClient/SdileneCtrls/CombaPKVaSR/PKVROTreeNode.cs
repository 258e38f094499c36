/*
 * A TreeNode with the same layout as MyTreeNode: a caption plus kod, k_predch typed as object so
 * it can hold any boxed value, and k_urovne. All three are zero when the node is built from a bare
 * caption.
 */
using System;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.CombaPKVaSR
{
    public class PKVROTreeNode : TreeNode
    {
        private int m_kod;
        private object m_k_predch;
        private int m_k_urovne;

        public PKVROTreeNode(string str)
        {
            this.Text = str;
            m_kod = 0;
            m_k_predch = 0;
            m_k_urovne = 0;
        }

        /// <summary>
        /// Only trailing spaces are trimmed from znacka, so " X " gives "[ X] name". A null znacka
        /// throws.
        /// </summary>
        public PKVROTreeNode(string nazev, string znacka, int kod, object k_predch, int k_urovne)
        {
            this.Text = String.Format("[{0}] {1}", (znacka).TrimEnd(new char[]{' '}),nazev);
            m_kod = kod;
            m_k_predch = k_predch;
            m_k_urovne = k_urovne;
        }

        public int kod
        {
            set { m_kod = value; }
            get { return m_kod; }
        }
        public object k_predch
        {
            set { m_k_predch = value; }
            get { return m_k_predch; }
        }

        public int k_urovne
        {
            set { m_k_urovne = value; }
            get { return m_k_urovne; }
        }
    }
}
