/*
 * Owner-draws each node of the tree view by choosing the background colour, text colour, font and
 * icon from the node type stored in the node's Tag as a NODEDATA. The handler uses one palette
 * when a node is selected and another when it is not. It then draws in layers: background,
 * separator line, expand/collapse image, text and finally the icon, so each later layer paints
 * over the earlier ones. NODEDATA is the per-node record that links a node type and code to its
 * TreeNode.
 */
using AspeSdilene;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Web;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.modulAspe.Komponenty;
using AspeClient.modulRealizace;
using c1flexgrid = C1.Win.C1FlexGrid;
using c1truedbgrid = C1.Win.C1TrueDBGrid;

namespace AspeClient.modulRealizace.Controls
{
    public partial class StromCerpani : AspeClient.Tools.AspeBaseControl,IntefaceProAktualizaciPoSkonceniSkrolu
    {
        #region STATIC MEMBERS
        private static Color cPRcer = Color.Black;
        private static Color cPRobyc = QuareNia.SdileneCtrls.Barvy.PRObycejna;
        #endregion
        #region EVENT HANDLERS

        /// <summary>
        /// Handles the tree's DrawNode event. The node's own ForeColor and BackColor and the tree's
        /// font are the defaults, and these are kept for any node type the switches do not handle.
        /// </summary>
        private void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            TreeNode uzel= e.Node;
            // colorF, f and mujImage may be replaced inside either switch and are all read after
            // the branches, so they are declared here.
            Color colorF = e.Node.ForeColor;
            Font f = e.Node.TreeView.Font;
            Image mujImage = null;

            // The selected branch casts Tag straight to NODEDATA, so it assumes every node that
            // can be selected carries one.
            if (e.Node.IsSelected)
            {
                Color colorB = e.Node.BackColor;
                switch (((NODEDATA)e.Node.Tag).TypDatUzlu)
                {
                    case AspeSdilene.Enums.TYP_UZLU.ZBV:
                    case AspeSdilene.Enums.TYP_UZLU.ZBV_STATICKA_KALKULACE:
                        colorB = AspeClient.Tools.SdileneObjekty.AspeColors.Ostani.SelectedBackColor;
                        colorF = AspeClient.Tools.SdileneObjekty.AspeColors.Ostani.SelectedBackColorFont;
                        // ZBV nodes get an italic copy of the tree font at the same size, and they
                        // are the only ones given the icon.
                        f = new Font(e.Node.TreeView.Font.FontFamily, e.Node.TreeView.Font.Size, FontStyle.Italic);
                        mujImage = icoZBV;
                        break;
                    case AspeSdilene.Enums.TYP_UZLU.ROZPOCET:
                    case AspeSdilene.Enums.TYP_UZLU.ZBV_UVOD:
                        colorB = AspeClient.Tools.SdileneObjekty.AspeColors.Varinata.SelectedBackColor;
                        colorF = AspeClient.Tools.SdileneObjekty.AspeColors.Varinata.SelectedBackColorFont;
                        break;
                    case AspeSdilene.Enums.TYP_UZLU.OBJEKT:
                        colorB = AspeClient.Tools.SdileneObjekty.AspeColors.Objekt.SelectedBackColor;
                        colorF = AspeClient.Tools.SdileneObjekty.AspeColors.Objekt.SelectedBackColorFont;
                        break;
                    case AspeSdilene.Enums.TYP_UZLU.OCEKAVANY_STAVEBNI_DIL:
                        colorB = AspeClient.Tools.SdileneObjekty.AspeColors.StavebniDil.SelectedBackColor;
                        colorF = AspeClient.Tools.SdileneObjekty.AspeColors.StavebniDil.SelectedBackColorFont;
                        break;
                    // For these types only the background changes when selected, so the text keeps
                    // the node's own ForeColor.
                    case AspeSdilene.Enums.TYP_UZLU.FIKTIVNI_KMEN:
                    case AspeSdilene.Enums.TYP_UZLU.MYCE:
                        colorB = AspeClient.Tools.SdileneObjekty.AspeColors.PolozkaRozpoctu.SelectedBackColor;
                        break;
                    default:
                        break;
                }

                System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(colorB);

                // The fill covers the whole row in e.Bounds, not just the text area, so the
                // highlight spans the full width.
                e.Graphics.FillRectangle(b, e.Bounds);
            }
            else
            {
                Color colorB = e.Node.BackColor;

                // The switch below runs only when Tag is a NODEDATA; otherwise the node's own
                // BackColor is used.
                if (e.Node != null && e.Node.Tag is NODEDATA)
                {
                    switch (((NODEDATA)e.Node.Tag).TypDatUzlu)
                    {
                        case AspeSdilene.Enums.TYP_UZLU.ZBV:
                        case AspeSdilene.Enums.TYP_UZLU.ZBV_STATICKA_KALKULACE:
                            colorB = AspeClient.Tools.SdileneObjekty.AspeColors.Ostani.BackColor;
                            colorF = AspeClient.Tools.SdileneObjekty.AspeColors.Ostani.BackColorFont;
                            f = new Font(e.Node.TreeView.Font.FontFamily, e.Node.TreeView.Font.Size, FontStyle.Italic);
                            mujImage = icoZBV;
                            break;
                        case AspeSdilene.Enums.TYP_UZLU.ROZPOCET:
                        case AspeSdilene.Enums.TYP_UZLU.ZBV_UVOD:
                            colorB = AspeClient.Tools.SdileneObjekty.AspeColors.Varinata.BackColor;
                            colorF = AspeClient.Tools.SdileneObjekty.AspeColors.Varinata.BackColorFont;
                            break;
                        case AspeSdilene.Enums.TYP_UZLU.OBJEKT:
                            colorB = AspeClient.Tools.SdileneObjekty.AspeColors.Objekt.BackColor;
                            colorF = AspeClient.Tools.SdileneObjekty.AspeColors.Objekt.BackColorFont;
                            break;
                        case AspeSdilene.Enums.TYP_UZLU.OCEKAVANY_STAVEBNI_DIL:
                            colorB = AspeClient.Tools.SdileneObjekty.AspeColors.StavebniDil.BackColor;
                            colorF = AspeClient.Tools.SdileneObjekty.AspeColors.StavebniDil.BackColorFont;
                            break;
                        // A fictitious root gets a plain white background, but its text colour
                        // stays the node's own.
                        case AspeSdilene.Enums.TYP_UZLU.FIKTIVNI_KMEN:
                            colorB = Color.White;
                            break;
                        // MYCE is left on the node's own colours when not selected.
                        case AspeSdilene.Enums.TYP_UZLU.MYCE:
                            break;
                        default:
                            break;
                    }
                }

                System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(colorB);

                e.Graphics.FillRectangle(b, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            }

            Pen penGrey = new Pen(System.Drawing.Color.FromArgb(204, 204, 204));

            // Draws a one-pixel grey separator along the bottom row of the item, from the left
            // edge at x 0 to the right edge of the bounds.
            e.Graphics.DrawLine(penGrey, 0, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Right, e.Bounds.Y + e.Bounds.Height - 1);

            if (e.Node.Nodes.Count > 0)
            {
                // The expander is a 9x9 box placed 12 px left of the text and 8 px down. For node
                // bounds at (40, 20), it sits at (28, 28).
                Rectangle rExpander = new Rectangle(e.Node.Bounds.X - 12, e.Node.Bounds.Y + 8, 9, 9);

                if (e.Node.IsExpanded)
                    e.Graphics.DrawImage(Properties.Resources.minus, rExpander);
                else
                    e.Graphics.DrawImage(Properties.Resources.plus, rExpander);
            }

            // Text is drawn inside the node's text bounds rather than the full row, so it lines up
            // with the expander and icon offsets.
            TextRenderer.DrawText(e.Graphics, e.Node.Text, f, e.Node.Bounds, colorF);

            // The 16x16 icon is drawn 32 px left of the text. For X = 40, it covers x 8 to 24, to
            // the left of the expander at 28.
            if(mujImage!=null)
                e.Graphics.DrawImage(mujImage, e.Node.Bounds.X-32,e.Node.Bounds.Y+4,16,16);
        }

       
        #endregion

    }


    /// <summary>
    /// Holds the data stored in a TreeNode's Tag, which the drawing code reads to decide how the
    /// node looks.
    /// </summary>
    public class NODEDATA
    {
        public AspeSdilene.Enums.TYP_UZLU TypDatUzlu;
        public int kod;
        public bool boolNacteno;
        public TreeNode uzel;
        public bool boolJeFiktivni;

        /// <summary>
        /// The constructor does not set these two codes, so they stay 0 until they are assigned
        /// elsewhere.
        /// </summary>
        public int KodRStrom;
        public int KodRStromPredchudce;

        /// <summary>
        /// Starts a record as not loaded, not fictitious and not yet attached to a TreeNode; only
        /// the type and code come from the caller.
        /// </summary>
        public NODEDATA(AspeSdilene.Enums.TYP_UZLU _TypDatUzlu, int _kod)
        {
            TypDatUzlu = _TypDatUzlu;
            kod = _kod;
            boolNacteno = false;
            uzel = null;
            boolJeFiktivni = false;
        }
    }
}
