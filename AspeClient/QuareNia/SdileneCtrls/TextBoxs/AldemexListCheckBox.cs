/*
 * Shows a scrollable vertical list of AldemexCheckBox items under a header label and reports every
 * check change as an ItemCheck event. Add creates a check box, tags it with its zero-based
 * position, places it in that row of the table layout and appends it to the list. SetItemChecked,
 * GetItemChecked and the event all identify items by that tag, while CheckedItems and
 * ComputeHeight read the list field rather than the layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using System.Drawing;
using C1.Win.C1List;

namespace QuareNia.SdileneCtrls.TextBoxs
{
    public partial class AldemexListCheckBox : UserControl
    {
        /// <summary>
        /// Items in the order they were added; an item's index here equals its Tag, since Tag is
        /// taken from Count just before the append.
        /// </summary>
        private List<AldemexCheckBox> list;


        public AldemexListCheckBox()
        {
            InitializeComponent();
            tableLayoutPanel1.AutoScroll = true;
            list = new List<AldemexCheckBox>();            
            // Height starts at zero and each Add grows it by 20, so an empty control takes no
            // vertical space until items are added or ComputeHeight runs.
            this.Height = 0;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        #region == Vlastnosti ==

        [Browsable(true)]
        public bool videtPanel
        {
            set
            {
                label1.Visible = value;
            }
            get
            {
                return label1.Visible;
            }
        }

        [Browsable(true)]
        [DefaultValue("Skrýt řádky/sloupce")]               
        public string HeaderText 
        { 
            set
            {
                label1.Text = value;
            }
            get
            {
                return label1.Text;
            }
        }

        public List<AldemexCheckBox> Items
        {
            get { return list; }
        }

        #endregion

        #region == Metody ==

        /// <summary>
        /// Checked is set before CheckedChanged is hooked up, so the initial state does not raise
        /// ItemCheck. An empty trim array trims white space. Row growth example: with RowCount 1,
        /// the third item gets Tag 2, 1 &lt; 2, so RowCount becomes 2 before the item goes into row
        /// 2.
        /// </summary>
        public void Add(string name, bool checkState)
        {

            AldemexCheckBox chb = new AldemexCheckBox();
            chb.Checked = checkState;
            chb.Location = new Point(0, 0);
            chb.Tag = list.Count;
            chb.Text = name.TrimStart(new char[] { }).TrimEnd(new char[] { });
            chb.AutoSize = true;
            chb.Margin = new Padding(4, 4, 0, 0);

            chb.CheckedChanged += new EventHandler(chb_CheckedChanged);

            BackColor = Color.White;
            this.Width = 300;
            this.Height += 20;

            if (tableLayoutPanel1.RowCount < ((int)chb.Tag))
            {
                tableLayoutPanel1.RowCount++;
            }
            tableLayoutPanel1.Controls.Add(chb, 0, (int)chb.Tag);
            tableLayoutPanel1.RowStyles[0].SizeType = SizeType.AutoSize;
            list.Add(chb);
        }

        /// <summary>
        /// Works like the two-argument Add with the item unchecked, except that no Margin is set,
        /// so the check box keeps its default margin.
        /// </summary>
        public void Add(string name)
        {

            AldemexCheckBox chb = new AldemexCheckBox();
            chb.Checked = false;
            chb.Tag = list.Count;
            chb.Location = new Point(0, 0);
            chb.Text = name.TrimStart(new char[] { }).TrimEnd(new char[] { });
            chb.AutoSize = true;

            chb.CheckedChanged += new EventHandler(chb_CheckedChanged);


            this.BackColor = Color.White;
            this.Width = 300;
            this.Height += 20;

            if (tableLayoutPanel1.RowCount < ((int)chb.Tag))
            {
                tableLayoutPanel1.RowCount++;
            }
            tableLayoutPanel1.Controls.Add(chb, 0, (int)chb.Tag);
            tableLayoutPanel1.RowStyles[0].SizeType = SizeType.AutoSize;
            list.Add(chb);
        }

        /// <summary>
        /// Finds the item whose Tag equals poradi and sets its state; if the state actually
        /// changes, the handler raises ItemCheck. An index with no matching item changes nothing.
        /// </summary>
        public void SetItemChecked(int poradi,bool je)
        {
            if(poradi<=this.list.Count)
            foreach(AldemexCheckBox c in list)
            {
                if (Convert.ToInt32(c.Tag) == Convert.ToInt32(poradi))
                {
                    c.Checked = je;
                }
            }
        }

        /// <summary>
        /// Returns the state of the item whose Tag equals poradi, or false when no item matches.
        /// </summary>
        public bool GetItemChecked(int poradi)
        {
            bool vratitCo = false;
            if (poradi <= this.list.Count)
                foreach (AldemexCheckBox c in list)
                {
                    if (Convert.ToInt32(c.Tag) == Convert.ToInt32(poradi))
                    {
                        return c.Checked;
                    }
                }
            return vratitCo;
        }

        /// <summary>
        /// Collects the Text of each checked item in the order added; the list is empty when none
        /// is checked.
        /// </summary>
        public ArrayList CheckedItems
        {
            get
            {
                ArrayList retVal = new ArrayList();
                foreach (AldemexCheckBox c in list)
                {
                    if (c.Checked == true)
                    {
                        retVal.Add(c.Text);
                    }
                }
                return retVal;
            }
        }

        #endregion

        #region ==== Nastavení Udalosti (Události) ====


        /// <summary>
        /// CheckedChanged fires after the change, so the new state is read from Checked and the
        /// previous one is taken as its opposite; the index passed on is the sender's Tag.
        /// </summary>
        void chb_CheckedChanged(object sender, EventArgs e)
        {
            CheckState vratitCheckState;
            CheckState predchoziCheckSate;
            if (((AldemexCheckBox)sender).Checked == true)
            {
                vratitCheckState = CheckState.Checked;
                predchoziCheckSate = CheckState.Unchecked;
            }
            else
            {
                vratitCheckState = CheckState.Unchecked;
                predchoziCheckSate = CheckState.Checked;
            }
           OnItemChecked(new ItemCheckEventArgs(Convert.ToInt32(((AldemexCheckBox)sender).Tag), vratitCheckState, predchoziCheckSate));
        }

        public event ItemCheckedEventHandler ItemCheck;
        protected virtual void OnItemChecked(ItemCheckEventArgs e)
        {
            if (ItemCheck != null)
            {
                ItemCheck(this, e);
            }
        }

        public delegate void ItemCheckedEventHandler (object sender, ItemCheckEventArgs e);
        #endregion

        /// <summary>
        /// Recomputes the height from scratch as a base of 20 plus 24 per visible item, e.g. three
        /// visible items out of five give 20 + 3*24 = 92.
        /// </summary>
        public void ComputeHeight()
        {
            int h = 20;
            foreach (AldemexCheckBox chb in list)
            {
                if (chb.Visible)
                    h += 24;
            }
            this.Height = h;
        }
    }
}
