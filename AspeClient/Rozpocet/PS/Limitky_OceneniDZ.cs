/*
 * Lets the user pick a DZ entry from a combo box and then prices the caller's table of items
 * against that choice. The combo is filled from the current variant. While the archive checkbox is
 * ticked, it is filled instead from a variant taken from a shared archive manager, which is
 * created on first need and then cached. The constructor and the combo's SelectedIndexChanged
 * handler enable the pricing button only while a value is selected. Pricing stores the returned
 * table, readable through _dtOcenenePolKalk, and closes the dialog. Cancelling closes without
 * setting it.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;

using AspeClient;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.TextBoxs;

using AspeServer.Interface;

using AspeSdilene;


namespace AspeClient.Rozpocet.PS
{
    /// <summary>
    /// Formulář, který slouží k ocenění limitky podle vybrané dodací ZAčky.
    /// </summary>
    public class Limitky_OceneniDZ : AspeClient.Tools.AspeBaseForm
    {     

        /// <summary>
        /// Variant supplied by the caller, used as the DZ source while the archive checkbox is
        /// clear.
        /// </summary>
        IVarianta Akt_Varianta;
        /// <summary>
        /// Archive variant, set only after the archive manager has been obtained.
        /// </summary>
        IVarianta varArchiv;

        /// <summary>
        /// Pricing result; it stays null unless bOcenit_Click ran its pricing call.
        /// </summary>
        DataTable dtOcenenePolKalk;
        /// <summary>
        /// The caller's table of items to price, passed on unchanged to the pricing call.
        /// </summary>
        DataTable dtPKVkOceneni;

        private System.ComponentModel.IContainer components = null;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbDZZArchivu;
        public AspeClient.SdileneCtrls.ASPEdbCombo aspeDbComboSeznamDZ;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbRozlisovatDodavatele;
        private Button bOcenit;
        private Button bStorno;
        /// <summary>
        /// Null after cancelling, so callers should check it, or the form's DialogResult, before
        /// using it.
        /// </summary>
        public DataTable _dtOcenenePolKalk { get { return dtOcenenePolKalk; }}


        #region Konstruktory

        /// <summary>
        /// Konstruktor formuláře.
        /// </summary>
        /// <param name="Akt_Var">Aktuální varianta.</param>
        public Limitky_OceneniDZ(IVarianta Akt_Var, DataTable _dtPKVkOceneni)
        {
            // Controls must exist before the combo is filled. Akt_Varianta must also be assigned
            // first, because NaplnComboBoxSeznamDZ reads it while the archive box is clear.
            InitializeComponent();
            this.Akt_Varianta = Akt_Var;
            this.dtPKVkOceneni = _dtPKVkOceneni;
            this.NaplnComboBoxSeznamDZ();
            // An empty DZ list leaves nothing selected, so pricing starts disabled.
            if (aspeDbComboSeznamDZ.SelectedIndex == -1 || aspeDbComboSeznamDZ.SelectedValue == null)
            {
                bOcenit.Enabled = false;
            }
            else
                bOcenit.Enabled = true;
        }

        #endregion

        #region Metody formuláře

        private void bStorno_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Uživatel si vybere ocenění položekpodle vybraného DZ.
        /// </summary>
        private void bOcenit_Click(object sender, EventArgs e)
        {
            if (aspeDbComboSeznamDZ.SelectedIndex != -1 || aspeDbComboSeznamDZ.SelectedValue != null)
            {
                // Both checkbox states go to the pricing call, which runs on the current manager
                // even when the list came from the archive.
                this.dtOcenenePolKalk = SdileneObjekty.ModulASPESpravce.VratDataKOceneniLimitky(dtPKVkOceneni, this.aspeDbComboSeznamDZ.VybranaHodnota, this.chbRozlisovatDodavatele.Checked, this.chbDZZArchivu.Checked);                
                this.Close();
            }
        }

        /// <summary>
        /// Metoda naplní aspeDbComboSeznamDZ seznamem vyhovujících dodacích ZAček, podle toho že zda je zaškrtnuto nebo nezaškrtnuto chbDZZArchivu.
        /// </summary>
        private void NaplnComboBoxSeznamDZ()
        {
            if (this.chbDZZArchivu.Checked == false)
            {                
                this.aspeDbComboSeznamDZ.FillCombo(this.Akt_Varianta.VratSeznamDostupnychDZ());
            }
            else
            {     
                try
                {
                    // The archive manager is kept in SdileneObjekty, so after the first successful
                    // connection every later tick reuses it.
                    if (SdileneObjekty.ModulASPESpravceArchiv == null)
                    {
                        SdileneObjekty.ModulASPESpravceArchiv = SdileneObjekty.AspeServer.VratAspeServerSpravceArchiv();
                    }
                }
                catch (AspeSdilene.AspeException ase)
                {
                    if (ase.ID == ErrorID.NEZNAMY_UZIV)
                    {
                        MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNeznamyUziv"));
                        // The handler is detached while the box is unticked so that this change
                        // does not re-enter this method. The combo keeps the list it held before
                        // the tick.
                        this.chbDZZArchivu.CheckedChanged -= new System.EventHandler(this.chbDZZArchivu_CheckedChanged);
                        this.chbDZZArchivu.Checked = false;
                        this.chbDZZArchivu.CheckedChanged += new System.EventHandler(this.chbDZZArchivu_CheckedChanged);
                        return;
                    }
                    else if (ase.ID == ErrorID.NESPRAVNE_ARCHIV_DB)
                    {
                        MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNevyplnenArchivDB"));
                        this.chbDZZArchivu.CheckedChanged -= new System.EventHandler(this.chbDZZArchivu_CheckedChanged);
                        this.chbDZZArchivu.Checked = false;
                        this.chbDZZArchivu.CheckedChanged += new System.EventHandler(this.chbDZZArchivu_CheckedChanged);
                        return;
                    }
                    else
                    {
                        MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"));
                        this.chbDZZArchivu.CheckedChanged -= new System.EventHandler(this.chbDZZArchivu_CheckedChanged);
                        this.chbDZZArchivu.Checked = false;
                        this.chbDZZArchivu.CheckedChanged += new System.EventHandler(this.chbDZZArchivu_CheckedChanged);
                        return;

                    }

                }
                catch (System.Exception)
                {
                    // Any non-AspeException failure gets the same message and revert as an
                    // unrecognised AspeException.
                    MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"));
                    this.chbDZZArchivu.CheckedChanged -= new System.EventHandler(this.chbDZZArchivu_CheckedChanged);
                    this.chbDZZArchivu.Checked = false;
                    this.chbDZZArchivu.CheckedChanged += new System.EventHandler(this.chbDZZArchivu_CheckedChanged);
                    return;
                }

                // Reached only once the archive manager exists; the archive variant's list
                // replaces the combo contents.
                varArchiv = SdileneObjekty.ModulASPESpravceArchiv.VratExistujiciVariantu();
                this.aspeDbComboSeznamDZ.FillCombo(varArchiv.VratSeznamDostupnychDZ());  
            }
        }

        #endregion

        /// <summary>
        /// Ticking or unticking the archive box reloads the combo from the matching source.
        /// </summary>
        private void chbDZZArchivu_CheckedChanged(object sender, EventArgs e)
        {
            this.NaplnComboBoxSeznamDZ();
        }

        /// <summary>
        /// Keeps the pricing button in step with the selection after each refill or user change.
        /// </summary>
        private void aspeDbComboSeznamDZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (aspeDbComboSeznamDZ.SelectedIndex == -1 || aspeDbComboSeznamDZ.SelectedValue == null)
            {
                bOcenit.Enabled = false;
            }
            else

                bOcenit.Enabled = true;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// components owns the DZ combo, which was constructed with it, so disposing components
        /// releases the combo as well.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Limitky_OceneniDZ));
            this.chbDZZArchivu = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.aspeDbComboSeznamDZ = new SdileneCtrls.ASPEdbCombo(this.components);
            this.chbRozlisovatDodavatele = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.bOcenit = new System.Windows.Forms.Button();
            this.bStorno = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // chbDZZArchivu
            // 
            resources.ApplyResources(this.chbDZZArchivu, "chbDZZArchivu");
            this.chbDZZArchivu.Name = "chbDZZArchivu";
            this.toolTip.SetToolTipTitle(this.chbDZZArchivu, resources.GetString("chbDZZArchivu.ToolTipTitle"));
            this.chbDZZArchivu.UseVisualStyleBackColor = true;
            this.chbDZZArchivu.CheckedChanged += new System.EventHandler(this.chbDZZArchivu_CheckedChanged);
            // 
            // aspeDbComboSeznamDZ
            // 
            this.aspeDbComboSeznamDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.aspeDbComboSeznamDZ, "aspeDbComboSeznamDZ");
            this.aspeDbComboSeznamDZ.Name = "aspeDbComboSeznamDZ";
            this.helpProvider.SetShowHelp(this.aspeDbComboSeznamDZ, ((bool)(resources.GetObject("aspeDbComboSeznamDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.ToolTipTitle"));
            this.aspeDbComboSeznamDZ.SelectedIndexChanged += new System.EventHandler(this.aspeDbComboSeznamDZ_SelectedIndexChanged);
            // 
            // chbRozlisovatDodavatele
            // 
            resources.ApplyResources(this.chbRozlisovatDodavatele, "chbRozlisovatDodavatele");
            this.chbRozlisovatDodavatele.Checked = true;
            this.chbRozlisovatDodavatele.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbRozlisovatDodavatele.Name = "chbRozlisovatDodavatele";
            this.toolTip.SetToolTipTitle(this.chbRozlisovatDodavatele, resources.GetString("chbRozlisovatDodavatele.ToolTipTitle"));
            this.chbRozlisovatDodavatele.UseVisualStyleBackColor = true;
            // 
            // bOcenit
            // 
            this.bOcenit.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.bOcenit, "bOcenit");
            this.bOcenit.Name = "bOcenit";
            this.toolTip.SetToolTipTitle(this.bOcenit, resources.GetString("bOcenit.ToolTipTitle"));
            this.bOcenit.UseVisualStyleBackColor = true;
            this.bOcenit.Click += new System.EventHandler(this.bOcenit_Click);
            // 
            // bStorno
            // 
            resources.ApplyResources(this.bStorno, "bStorno");
            this.bStorno.Name = "bStorno";
            this.toolTip.SetToolTipTitle(this.bStorno, resources.GetString("bStorno.ToolTipTitle"));
            this.bStorno.UseVisualStyleBackColor = true;
            this.bStorno.Click += new System.EventHandler(this.bStorno_Click);
            // 
            // Limitky_OceneniDZ
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bStorno);
            this.Controls.Add(this.bOcenit);
            this.Controls.Add(this.chbRozlisovatDodavatele);
            this.Controls.Add(this.aspeDbComboSeznamDZ);
            this.Controls.Add(this.chbDZZArchivu);
            this.Name = "Limitky_OceneniDZ";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
		
		#endregion
	}
}
