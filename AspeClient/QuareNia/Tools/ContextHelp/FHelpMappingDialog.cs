/*
 * Shows a modal dialog listing context-ID-to-HTML-path mappings and lets the user edit the paths
 * in place. The static entry point fills the list, selects the first row and shows the dialog. If
 * a label edit happened and Cancel was not pressed, it writes each row's trimmed first-column text
 * back into the mapping object stored in that row's Tag.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace QuareNia.Tools.ContextHelp {
	public class FHelpMappingDialog : Form {
		bool m_bChanged = false;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListView lvMapping;
		private System.Windows.Forms.ColumnHeader chTopic;
		private System.Windows.Forms.ColumnHeader chContext;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnEditTopicFile;

		#region Static Stuff

		/// <summary>
		/// Returns true only when edited paths were written back. ShowDialog returns once the OK or
		/// Cancel handler hides the form.
		/// </summary>
		public static bool ShowHelpWriterHelper(List<ContextIDHTMLPathMap> contextIDs) {
			FHelpMappingDialog htmlHelpMappingDialog = new FHelpMappingDialog();
			htmlHelpMappingDialog.IDList = contextIDs;
			if (htmlHelpMappingDialog.lvMapping.Items.Count > 0) {
				htmlHelpMappingDialog.lvMapping.SelectedIndices.Add(0);
			}
			htmlHelpMappingDialog.ShowDialog();
			if (htmlHelpMappingDialog.Changed) {
				// SubItems[0] is the item's editable label. Tag is the caller's object, so the
				// caller's list entries are updated directly.
				foreach (ListViewItem item in htmlHelpMappingDialog.lvMapping.Items) {
					(item.Tag as ContextIDHTMLPathMap).HTMLPath = item.SubItems[0].Text.Trim();
				}
			}
			return htmlHelpMappingDialog.Changed;
		}

		#endregion Static Stuff

		#region Constructor Etc

		public FHelpMappingDialog() {
			InitializeComponent();
		}

		#endregion Constructor Etc

		/// <summary>
		/// Write-only, and each assignment replaces every row.
		/// </summary>
		public List<ContextIDHTMLPathMap> IDList {
			set {
				lvMapping.Items.Clear(); // get rid of any old list items first
				foreach (ContextIDHTMLPathMap pathMap in value) {
					AddMappingNode(pathMap);
				}
			}
		}

		public bool Changed {
			get { return m_bChanged; }
			set { m_bChanged = value; }
		}

		void AddMappingNode(ContextIDHTMLPathMap pathMap) {
			// The HTML path becomes the label (first column) and the context ID goes in the second
			// column.
			ListViewItem listViewItem = new ListViewItem(pathMap.HTMLPath);
			listViewItem.SubItems.Add(pathMap.ContextID);
			listViewItem.Tag = pathMap;
			lvMapping.Items.Add(listViewItem);
		}

		#region Event Handlers

		private void btnOK_Click(object sender, EventArgs e) {
			this.Hide();
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			// Clearing the flag stops the entry point from writing any edits back.
			Changed = false;
			this.Hide();
		}

		private void btnEditTopicFile_Click(object sender, EventArgs e) {
			// MultiSelect is false, so with no selection this does nothing.
			if (lvMapping.SelectedItems.Count == 1) {
				lvMapping.SelectedItems[0].BeginEdit();
			}
		}

		private void lvMapping_AfterLabelEdit(object sender, LabelEditEventArgs e) {
			// Set whenever a label edit ends, whatever the new text.
			Changed = true;
		}

		#endregion Event Handlers

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FHelpMappingDialog));
			this.lvMapping = new System.Windows.Forms.ListView();
			this.chTopic = new System.Windows.Forms.ColumnHeader();
			this.chContext = new System.Windows.Forms.ColumnHeader();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnEditTopicFile = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lvMapping
			// 
			resources.ApplyResources(this.lvMapping, "lvMapping");
			this.lvMapping.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.chTopic,
			this.chContext});
			this.lvMapping.FullRowSelect = true;
			this.lvMapping.GridLines = true;
			this.lvMapping.LabelEdit = true;
			this.lvMapping.MultiSelect = false;
			this.lvMapping.Name = "lvMapping";
			this.lvMapping.UseCompatibleStateImageBehavior = false;
			this.lvMapping.View = System.Windows.Forms.View.Details;
			this.lvMapping.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvMapping_AfterLabelEdit);
			// 
			// chTopic
			// 
			resources.ApplyResources(this.chTopic, "chTopic");
			// 
			// chContext
			// 
			resources.ApplyResources(this.chContext, "chContext");
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(255, 255, 128);
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnEditTopicFile
			// 
			resources.ApplyResources(this.btnEditTopicFile, "btnEditTopicFile");
			this.btnEditTopicFile.Name = "btnEditTopicFile";
			this.btnEditTopicFile.UseVisualStyleBackColor = true;
			this.btnEditTopicFile.Click += new System.EventHandler(this.btnEditTopicFile_Click);
			// 
			// FHelpMappingDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.DarkKhaki;
			this.Controls.Add(this.btnEditTopicFile);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lvMapping);
			this.Name = "FHelpMappingDialog";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
