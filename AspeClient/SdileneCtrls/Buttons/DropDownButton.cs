namespace AspeClient.SdileneCtrls.Buttons
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;

    // The following are custom event delegates, which componants can subscribe to.

    /// <summary>
    /// Event handler delegate for when an item in the DropDownButton control is clicked.
    /// </summary>
    //========================================================
    public delegate void ItemClickedDelegate(object sender, ToolStripItemClickedEventArgs e); // the menu strip's own arguments: its subscribers (019 frmUniversalImportExcel, 037 PrintForm) read e.ClickedItem
    //========================================================

    //========================================================
    /// <summary>
    /// A DropDownButton control.
    /// </summary>
    /// <example>
    /// You can call the ItemClicked event to handle clicking an item on the drop-down menu in the DropDownButton control.
    /// <code>
    /// MyDropDownButtonObject.ItemClicked += new AspeClient.SdileneCtrls.Buttons.ItemClickedDelegate(this.YourMethodName);
    /// </code>
    /// </example>
    public class DropDownButton : UserControl
    {
        /// <summary>
        /// Boolean flag used for determining the size of the DropDownMenu.
        /// </summary>
        private bool obecnyImportExcel;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button;

        /// <summary>
        /// Set if the menu should be as wide as the button
        /// </summary>
        public bool ObecnyImportExcel
        {
            // Write-only; the flag is read only when the menu is next opened.
            set { this.obecnyImportExcel = value; }
        }

        /// <summary>
        /// List of items that should be in the DropDownButton's drop-down list.
        /// </summary>
        private List<string> itemsList = new List<string>();

        //========================================================
        /// <summary>
        /// Event that is raised when an item in the drop-down list is clicked.
        /// </summary>
        public event ItemClickedDelegate ItemClickedEvent;
        //========================================================



        //========================================================
        /// <summary>
        /// Constructor for the DropDownButton control.
        /// </summary>
        public DropDownButton()
        {
            InitializeComponent();  // Required designer variable.
        }
        //========================================================

        //========================================================
        /// <summary>
        /// Displays the DropDownButton's drop-down items.
        /// </summary>
        private void ShowDropDown()
        {
            // A new menu is built from itemsList on every click, so changes to Items appear the
            // next time the menu opens.
            ContextMenuStrip hlavnimenu = new ContextMenuStrip();
            // With AutoSize off the menu keeps the Width and Height set below instead of sizing
            // itself to its items.
            hlavnimenu.AutoSize = false;
            if (this.obecnyImportExcel == false)
            {
                // Default wide menu: the button width plus 220, so a 100-pixel button gives a 320
                // by 160 menu.
                hlavnimenu.Width = this.button.Size.Width + 220;
                hlavnimenu.Height = 160;
            }
            else
            {
                // With ObecnyImportExcel set the menu is as wide as the button, so a 100-pixel
                // button gives a 100 by 120 menu.
                hlavnimenu.Width = this.button.Size.Width;
                hlavnimenu.Height = 120;
            }
            foreach (string i in itemsList)
            {
                hlavnimenu.Items.Add(i);
            }
            hlavnimenu.ItemClicked += contextMenuStrip_ItemClicked;
            // The point is relative to the button, so the menu opens flush below its bottom edge.
            hlavnimenu.Show(this.button, new System.Drawing.Point(0, this.button.Height));
        }
        //========================================================



        //========================================================
        /// <summary>
        /// Displays the DropDownButton's drop-down items when the button is clicked.
        /// </summary>
        /// <param name="sender">The object calling the event.</param>
        /// <param name="e">The arguments passed.</param>
        public void button_Click(object sender, EventArgs e)
        {
            // Any exception while building or showing the menu is shown to the user in a message
            // box instead of reaching the caller.
            try
            {
                ShowDropDown();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
        //========================================================



        //========================================================
        /// <summary>
        /// Raises the DropDownButton's ItemClick event when the item is clicked.
        /// </summary>
        private void contextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Subscribers receive the menu strip as sender and a ToolStripItemClickedEventArgs
                // as e, so they can cast e to read ClickedItem.Text. An exception thrown by a
                // handler is shown in a message box and not passed on.
                string selectedText = e.ClickedItem.Text;

                //==========================================
                //Raise appropriate events
                if (ItemClickedEvent != null)
                    ItemClickedEvent(sender, e);  //raise ItemClicked event
                //==========================================
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
        //========================================================



        //========================================================
        /// <summary>
        /// Gets or sets the button's text.
        /// </summary>
        [Browsable(true)]
        public string ButtonText
        {
            get { return button.Text; }
            set { this.button.Text = value; }
        }
        //========================================================



        //========================================================
        /// <summary>
        /// Gets or sets the button's back color.
        /// </summary>
        [Browsable(true)]
        public Color ButtonBackColor
        {
            get { return button.BackColor; }
            set { this.button.BackColor = value; }
        }
        //========================================================



        //========================================================
        /// <summary>
        /// Gets or sets the text alignment for the button's text.
        /// </summary>
        [Browsable(true)]
        public ContentAlignment ButtontextAlign
        {
            get { return button.TextAlign; }
            set { this.button.TextAlign = value; }
        }
        //========================================================



        //========================================================
        /// <summary>
        /// List of strings containing the "Item" list value.
        /// </summary>
        [Browsable(true)]
        public List<string> Items
        {
            // The getter hands out the live list, so callers can add or remove items on it
            // directly.
            get { return this.itemsList; }
            set { this.itemsList = value; }
        }
        //========================================================

        #region "Code suppressed..."

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DropDownButton));
            this.button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button
            // 
            this.button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button.Image = ((System.Drawing.Image)(resources.GetObject("button.Image")));
            this.button.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button.Location = new System.Drawing.Point(0, 0);
            this.button.Margin = new System.Windows.Forms.Padding(0);
            this.button.Name = "button";
            this.button.Size = new System.Drawing.Size(100, 24);
            this.button.TabIndex = 0;
            this.button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button.UseVisualStyleBackColor = true;
            this.button.Click += new System.EventHandler(this.button_Click);
            // 
            // DropDownButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(75, 24);
            this.Name = "DropDownButton";
            this.Size = new System.Drawing.Size(100, 24);
            this.ResumeLayout(false);

        }
        #endregion
    }
    //========================================================
}
