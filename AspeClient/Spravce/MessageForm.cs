/*
 * Modal dialog for picking recipients from a checkable list grouped by firm, then either typing a
 * message to send them or, after setAsClose, confirming that they are disconnected.
 * ShowMessageForm stores the caller's rows, builds the list with bold firm headers followed by
 * their users, and shows the dialog; the caller reads Message and SelectedUsers afterwards.
 * Checking a header checks all of its users, and unchecking a user unchecks its header. Send is
 * enabled only when there is text (or the dialog is in disconnect mode) and at least one user row
 * is checked.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;

namespace AspeClient.Spravce
{
	/// <summary>
	/// Summary description for UserMessageForm.
	/// </summary>
	public class MessageForm : AspeBaseForm
	{
        private System.Windows.Forms.Label labelMessage;
        private AspeTextBox textBoxMessage;
        private System.Windows.Forms.Button buttonSend;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ListView lvUsers;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;

        /// <summary>
        /// Rows from the caller: a two-element array is a firm header (name, firm id as int); any
        /// other row is a user with the name at 0, a DateTime at 2 and the user id as int at 3.
        /// </summary>
        private System.Collections.ArrayList users;
        /// <summary>
        /// Designer height of the list, taken after InitializeComponent, so setAsClose always grows
        /// it by 40 from the same base, even if it is called twice.
        /// </summary>
        private int defaultListViewHeight;
        /// <summary>
        /// Set by setAsClose; lets Send be enabled with an empty message.
        /// </summary>
        private bool disconnecting;
        /// <summary>
        /// Firm and user codes of the current user, used to leave that user out of the list.
        /// </summary>
        private int kodUzivatele, kodFirmy;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MessageForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            defaultListViewHeight = lvUsers.Height;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageForm));
            this.labelMessage = new System.Windows.Forms.Label();
            this.textBoxMessage = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.lvUsers = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            resources.ApplyResources(this.labelMessage, "labelMessage");
            this.labelMessage.Name = "labelMessage";
            this.toolTip.SetToolTipTitle(this.labelMessage, resources.GetString("labelMessage.ToolTipTitle"));
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxMessage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxMessage.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxMessage.EmptyORFull = true;
            resources.ApplyResources(this.textBoxMessage, "textBoxMessage");
            this.textBoxMessage.MaxLength = 32767;
            this.textBoxMessage.Multiline = false;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.PasswordChar = '\0';
            this.textBoxMessage.ReadOnly = false;
            this.textBoxMessage.SelectionStart = 0;
            this.textBoxMessage.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.textBoxMessage, resources.GetString("textBoxMessage.ToolTipTitle"));
            this.textBoxMessage.TextChanged += new System.EventHandler(this.textBoxMessage_TextChanged);
            // 
            // buttonSend
            // 
            resources.ApplyResources(this.buttonSend, "buttonSend");
            this.buttonSend.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSend.Name = "buttonSend";
            this.toolTip.SetToolTipTitle(this.buttonSend, resources.GetString("buttonSend.ToolTipTitle"));
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.toolTip.SetToolTipTitle(this.buttonCancel, resources.GetString("buttonCancel.ToolTipTitle"));
            // 
            // lvUsers
            // 
            this.lvUsers.CheckBoxes = true;
            this.lvUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvUsers.FullRowSelect = true;
            this.lvUsers.GridLines = true;
            resources.ApplyResources(this.lvUsers, "lvUsers");
            this.lvUsers.MultiSelect = false;
            this.lvUsers.Name = "lvUsers";
            this.toolTip.SetToolTipTitle(this.lvUsers, resources.GetString("lvUsers.ToolTipTitle"));
            this.lvUsers.UseCompatibleStateImageBehavior = false;
            this.lvUsers.View = System.Windows.Forms.View.Details;
            this.lvUsers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvUsers_ItemCheck);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // MessageForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lvUsers);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageForm";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        #region Public methods
        /// <summary>
        /// Fills the list and shows the dialog modally; Send returns DialogResult.OK and Cancel
        /// returns Cancel. The list is not cleared first, so each call appends rows.
        /// </summary>
        public DialogResult ShowMessageForm(ArrayList alUsers, int k_uzivatele, int k_firmy) 
        {
            users = alUsers;
            kodUzivatele = k_uzivatele;
            kodFirmy = k_firmy;
            fillListOfUsers();
            return ShowDialog();
        }

        public string Message
        {
            get{ return textBoxMessage.Text; }
            set { textBoxMessage.Text = value; }
        }

        /// <summary>
        /// Returns the Tag of every checked user row, each an object[] of firm id and user id; firm
        /// headers, whose Tag is an int, are skipped. Returns an empty list when nothing is
        /// checked.
        /// </summary>
        public ArrayList SelectedUsers
        {
            get
            {
                ArrayList alist = new ArrayList();
                for (int i = 0; i < lvUsers.Items.Count; i++)
                {
                    if (lvUsers.Items[i].Tag is object[] && lvUsers.Items[i].Checked)
                    {
                        alist.Add((object[])lvUsers.Items[i].Tag);
                    }
                }

                return alist;
            }
        }

        /// <summary>
        /// Switches to disconnect mode: hides the message controls, gives their space to the list,
        /// and retitles Send and the form.
        /// </summary>
        public void setAsClose()
        {
            labelMessage.Visible = false;
            textBoxMessage.Visible = false;
            lvUsers.Height = defaultListViewHeight + 40;
            buttonSend.Text = StringResource.GetString("strDisconnect");
            Text = StringResource.GetString("strDisconnectUser");
            disconnecting = true;
        }
        #endregion

        #region Private methods
        private void textBoxMessage_TextChanged(object sender, System.EventArgs e)
        {
            // Send needs a non-empty message unless disconnecting, and at least one checked user
            // row.
            buttonSend.Enabled = (disconnecting || !textBoxMessage.Text.Equals(String.Empty)) && isAnyUserSelected();
        }

        private void fillListOfUsers() 
        {
            ListViewItem newitem;
            object[] aresult;

            // k_firmy_tmp is -1 right after a header and otherwise holds the id of the last user
            // added; -2 means nothing has been seen yet. k_firmy is the firm of the current
            // header, or -1 if users come before any header.
            int k_firmy_tmp = -2;
            int k_firmy = -1;
            for (int i = 0; i < users.Count; i++)
            {
                aresult = (object[])users[i];

                if (aresult.Length == 2) // nazev firmy
                {
                    // A new header while k_firmy_tmp is still -1 means the previous header got no
                    // users, so that header is dropped. For example, rows Firm A, Firm B, user 5
                    // leave only Firm B and user 5.
                    if (k_firmy_tmp == -1) // odstrani prazdny uzivatel
                    {
                        lvUsers.Items.RemoveAt(lvUsers.Items.Count - 1);
                    }

                    newitem = lvUsers.Items.Add((string)aresult[0]);
                    newitem.Tag = aresult[1];
                    newitem.Font = new System.Drawing.Font(
                        newitem.Font.FontFamily.Name, newitem.Font.Size, FontStyle.Bold);
                    k_firmy_tmp = -1;
                    k_firmy = (int)aresult[1];
                }
                else if (k_firmy_tmp != (int)aresult[3])
                {
                    // A row repeating the id of the user just added is skipped by the condition
                    // above; the current user is skipped only when both the firm code and the user
                    // code match.
                    if (k_firmy != this.kodFirmy || this.kodUzivatele != (int)aresult[3]) // exclude me
                    {
                        newitem = lvUsers.Items.Add((string)aresult[0]);
                        newitem.SubItems.Add(((DateTime)aresult[2]).ToString());
                        // The Tag pairs firm id with user id; SelectedUsers returns these arrays,
                        // and the ItemCheck logic tells users from headers by this type.
                        object[] ids = new object[2];
                        ids[0] = k_firmy;
                        ids[1] = (int)aresult[3];;
                        newitem.Tag = ids;
                        k_firmy_tmp = (int)aresult[3];
                    }
                }
            }

            // Drops a trailing header that received no users.
            if (k_firmy_tmp == -1 && lvUsers.Items.Count > 0)
            {
                lvUsers.Items.RemoveAt(lvUsers.Items.Count - 1); // odstrani prazdny uzivatel
            }
        }

        private void lvUsers_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            // The handler is detached while it checks other rows, so those changes do not re-enter
            // it; the finally block reattaches it even if an exception is thrown.
            lvUsers.ItemCheck -= new ItemCheckEventHandler(this.lvUsers_ItemCheck);
            try
            {
                int i = e.Index;
                // A header: apply its new state to the user rows beneath it, stopping at the next
                // header or at the end of the list.
                if (lvUsers.Items[e.Index].Tag is int)
                {
                    i++;
                    while (i < lvUsers.Items.Count && lvUsers.Items[i].Tag is object[])
                    {
                        lvUsers.Items[i].Checked = e.NewValue == CheckState.Checked;
                        i++;
                    }
                }
                else
                {
                    // Unchecking a user walks back to its header and unchecks it; checking a user
                    // leaves the header as it is.
                    if (e.NewValue != CheckState.Checked)
                    {
                        i--;
                        for (; i >= 0; i--)
                        {
                            if (lvUsers.Items[i].Tag is int)
                            {
                                lvUsers.Items[i].Checked = false;
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                lvUsers.ItemCheck += new ItemCheckEventHandler(this.lvUsers_ItemCheck);
            }
            // ItemCheck fires before the row's Checked value changes, so the row's pending state
            // is passed in rather than read.
            buttonSend.Enabled = 
                (disconnecting || !textBoxMessage.Text.Equals(String.Empty)) && 
                isAnyUserSelected(e.Index, e.NewValue == CheckState.Checked);
        }

        private bool isAnyUserSelected() 
        {
            return isAnyUserSelected(-1, false);
        }

        /// <summary>
        /// Returns true if any user row is checked, treating row rowIndex as checked when
        /// rowChecked is true, whatever its current state; -1 matches no row. The rowIndex row
        /// counts even if it is a header.
        /// </summary>
        private bool isAnyUserSelected(int rowIndex, bool rowChecked)
        {
            for (int i = 0; i < lvUsers.Items.Count; i++)
            {
                if (i == rowIndex)
                {
                    if (rowChecked) 
                    {
                        return true;
                    }
                }
                else if (lvUsers.Items[i].Tag is object[] && lvUsers.Items[i].Checked)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
