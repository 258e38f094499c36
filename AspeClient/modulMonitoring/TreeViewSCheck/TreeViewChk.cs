using System;
using System.Windows.Forms;
using System.Drawing;

namespace AspeClient.modulMonitoring.TreeViewSCheck
{
    public class TreeViewChk : System.Windows.Forms.TreeView
    {
        
        public TreeViewChk()
        {
        }

        // vyvolava se po kliknuti na odskrtavaci policko  ////////////////////////////////////////////////////////////////
        public void AfterCheckChk(System.Object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            SelectedNode = e.Node;

            // The clicked node itself is never greyed; only its ancestors can be.
            e.Node.ForeColor = SystemColors.WindowText;

            // zaskrtnuti, odskrtnout do nejnizsi urovne
            if (e.Node.FirstNode != null)
                checkedPodrizene(e.Node, e.Node.Checked, true);

            // nastavit na nadrazenych i kdyz je zaskrtnuto pouze jedno dite
            if (e.Node.Parent != null)
                upravStavNadCheck(e.Node.Parent, e.Node.Checked);

        } // AfterCheckChk ///////////////////////////////////////////////////////////////////////////

        private void upravStavNadCheck(TreeNode node, bool stav)
        {
            bool rekDalsi = true;
            
            
            if (stav)
            {
                bool vsichniVzaskrtnuti = true;

                // test, jesli jsou všechny podřízené zaškrtnuté
                foreach (TreeNode n in node.Nodes)
                {
                    // The loop stops at the first child that is not fully checked. With no
                    // children the flag stays true.
                    vsichniVzaskrtnuti = n.Checked;

                    // A greyed child counts as only partly checked, so the parent cannot show as
                    // fully checked. The selected node is exempt because it was just clicked and
                    // reset to normal colour.
                    if ((!n.IsSelected) && (n.ForeColor.Equals(SystemColors.GrayText)))
                        vsichniVzaskrtnuti = false;

                    if (!vsichniVzaskrtnuti)
                        break;
                }
                
                // Once any child is checked, the parent is always checked, even when it is shown
                // greyed.
                node.Checked = true;
                if (vsichniVzaskrtnuti)
                    node.ForeColor = SystemColors.WindowText;
                else
                {
                    node.ForeColor = SystemColors.GrayText;
                    // A greyed parent passes false upward. The false branch then keeps each
                    // ancestor checked but greyed, since it still has a checked child.
                    rekDalsi = false;
                }
            }
            else // odskrtlé - tzn. node.Checked == false && stav = false
            {

                // On uncheck every ancestor is re-evaluated with false. Each one stays checked and
                // greyed only while one of its children is still checked.
                rekDalsi = false;
                bool podrizenyZaskrtnut = false;

                // zjistim, jestli jsou podrizene zaskrtnute
                foreach (TreeNode ndPodrad in node.Nodes)
                {
                    podrizenyZaskrtnut = ndPodrad.Checked;
                    if (podrizenyZaskrtnut)
                        break;
                }

                if (podrizenyZaskrtnut) // znak ze je podřizený zaskrtnuty
                {
                    // jsou podrizene zaskrtnute, nastavim na teto vlastnost
                    node.Checked = true;
                    node.ForeColor = SystemColors.GrayText;
                }
                else
                {
                    // není ani jeden podrizeny zaskrtnut, nastavim defaultni hodnoty
                    node.Checked = false;
                    node.ForeColor = SystemColors.WindowText;
                }

                
            }


            // ještě rekurze o patro výš
            if (node.Parent != null)
                upravStavNadCheck(node.Parent, rekDalsi);
        } // upravStavNadCheck ////////////////////////////////////////////////////////////////////

        private void checkedPodrizene(TreeNode node, bool stav, bool poprve)
        {
            // On the first call the node is the one the user clicked, whose state is already set.
            // Only its descendants are changed.
            if (!poprve)
            {
                node.Checked = stav;
                node.ForeColor = SystemColors.WindowText;
            }

            // 1. pododdil-  nejsou zadne
            if (node.FirstNode != null)
                checkedPodrizene(node.FirstNode, stav, false);

            // jestlize je to zacatek, konec, vracim se do proc_vel
            if (poprve)
                return;


            // Starting from the first child, this walks its siblings so every child on the level,
            // and below it, gets the same state.
            while (node.NextNode != null)
            {
                // 2 pododdil, pokud ma sam sve pododdil pole, zpracuju ho
                if (node.FirstNode != null)
                    checkedPodrizene(node.FirstNode, stav, false);

                node = node.NextNode;

                // 3. aktualni hodnota v 1 poli
                node.Checked = stav;
                node.ForeColor = SystemColors.WindowText;

                // 4. pododdil-  nejsou zadne
                if (node.FirstNode != null)
                    checkedPodrizene(node.FirstNode, stav, false);

            } // while




        } // checkedPodrizene ///////////////////////////////////////////////////////////////////
    } // TreeViewChk
} // end of root namespace and assembly
