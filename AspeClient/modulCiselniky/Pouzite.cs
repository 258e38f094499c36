/*
 * Provides a tree view whose nodes each carry an integer code, a link type, a classification type,
 * a percentage and a flag, and finds a node by its code. FindByKod and FindByKod2 clear the shared
 * LocatedNode field and walk the root nodes in order. NajdiRecursive descends depth first and
 * stops going deeper once LocatedNode is set. The two finders differ only in whether a matching
 * root node may be returned.
 */
using System;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky
{
    public class TreeNodePouzite : TreeNode
    {
        int m_kod;
        byte m_typ_vazby;
        byte m_typ_zatrideni;
        decimal m_procento;
        /// <summary>
        /// Exposed through a read-only property, so only the constructor sets it.
        /// </summary>
        bool m_c_typy_zatrideni;

        public TreeNodePouzite(String str, int kod, byte typ_vazby, byte typ_zatrideni, decimal procento, bool c_typy_zatrideni) 
        {
            this.Text = str;
            this.m_kod = kod;
            this.m_typ_vazby = typ_vazby;
            this.m_typ_zatrideni = typ_zatrideni;
            this.m_procento = procento;
            this.m_c_typy_zatrideni = c_typy_zatrideni;
        }
        /// <summary>
        /// kod prvku byli realizovaná vazba
        /// </summary>
        public int kod
        {
            get { return m_kod; }
            set {
                    m_kod = value; 
                }
        }

        /// <summary>
        /// typy uvazby 
        /// </summary> 
        public byte typ_vazby
        {
            get { return m_typ_vazby; }
            set { m_typ_vazby = value; }
        }

        public byte typ_zatrideni
        {
            get { return m_typ_zatrideni; }
            set { m_typ_zatrideni = value; }
        }
        public decimal procento
        {
            get { return m_procento; }
            set { m_procento = value; }
        }

        public bool c_typy_zatrideni
        {
            get { return m_c_typy_zatrideni; }
        }

    };
    public class TreeViewPouzite : TreeView
    {
        /// <summary>
        /// Result slot shared by the finders and NajdiRecursive; each finder resets it to null
        /// before searching.
        /// </summary>
        private TreeNodePouzite LocatedNode;

        /// <summary>
        /// Every node in the tree must be a TreeNodePouzite, or the casts in the loop throw
        /// InvalidCastException.
        /// </summary>
        private void NajdiRecursive(TreeNodePouzite tln, int _kod, bool iNejvyssiUroven)
        {
            if (_kod == ((TreeNodePouzite)tln).kod)
            {
                // A root match is kept only when iNejvyssiUroven is true, but the return below
                // happens either way. For example, with false, a root of code 5 is skipped along
                // with its children of code 5.
                if (tln.Parent == null)
                {
                    if (iNejvyssiUroven)
                        LocatedNode = (TreeNodePouzite)tln;
                }
                else LocatedNode = (TreeNodePouzite)tln;
                return;
            }

            // Children are searched only while nothing has been found yet.
            if (LocatedNode == null)
                foreach (TreeNodePouzite t in tln.Nodes)
                    NajdiRecursive((TreeNodePouzite)t, _kod, iNejvyssiUroven);
        }

        /// <summary>
        /// najde 
        /// </summary>
        public TreeNodePouzite FindByKod(int kod)
        {
            // A code of zero or below returns null without walking the tree.
            if (kod <= 0) return null;
            LocatedNode = null;
            foreach (TreeNodePouzite tln in this.Nodes)
            {
                // Once any subtree has produced a node, the remaining roots are not visited.
                if (LocatedNode != null)
                    break;

                NajdiRecursive((TreeNodePouzite)tln, kod, true);
            }
            return LocatedNode;
        }


        /// <summary>
        /// dochází k záměně navázaného subjektu mezi uzly se stejným kódem
        /// </summary>
        public TreeNodePouzite FindByKod2(int kod)
        {
            if (kod <= 0) return null;
            LocatedNode = null;
            foreach (TreeNodePouzite tln in this.Nodes)
            {
                if (LocatedNode != null)
                    break;

                // False means root nodes never match, so only nested nodes can be returned.
                NajdiRecursive((TreeNodePouzite)tln, kod, false);
            }
            return LocatedNode;
        }

    };
}
