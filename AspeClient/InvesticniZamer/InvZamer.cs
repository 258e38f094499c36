/*
 * A WinForms user control that shows a job's mark, name, start and finish dates, bound to the
 * investment-plan DataSet, and hands those dates to the chart held by modulIZControl.
 * NastavArgumenty drives the flow. It calls VratRozhrani to obtain the module, the job and the
 * plan, loads the DataSet from the plan, rebinds the four controls, and then forwards the current
 * picker dates to the chart. VratRozhrani opens an existing plan, or asks the user and creates
 * one. UlozZmeny passes saving to the chart.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeClient.Tools;

using AspeServer.Interface;

namespace AspeClient.InvesticniZamer {
  public class InvZamer : AspeBaseControl {

    protected System.Windows.Forms.CurrencyManager myCM;

    #region Promenne

    int kodZakazky;
    int kodInvZameru;

    ImodulInvesticniZamer modulInvesticniZamer;
    IZakazka zakazka;
    IInvZamer invZamer;

    /// <summary>
    /// Returned by invZamer.VratInvZamer and used as the source of all four bindings; it is
    /// replaced on each reload.
    /// </summary>
    DataSet data;

    #endregion

    private System.Windows.Forms.GroupBox groupBoxStavba;

    public System.Windows.Forms.DateTimePicker dateTimePickerDokonceni;
    public System.Windows.Forms.DateTimePicker dateTimePickerZahajeni;

    private System.Windows.Forms.TextBox textBoxStavbaNazev;
    private System.Windows.Forms.TextBox textBoxStavbaZnacka;
    private System.Windows.Forms.Label labelZahajeni;
    private System.Windows.Forms.Label labelDokonceno;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.ComponentModel.Container components = null;

    public InvZamer() {
      // This call is required by the Windows.Forms Form Designer.
      InitializeComponent();
    }

    /// <summary>
    /// The DataSet is disposed whatever the value of disposing; only the designer components depend
    /// on it.
    /// </summary>
    protected override void Dispose(bool disposing) {
      modulInvesticniZamer = null;
      zakazka = null;
      invZamer = null;
      if( data != null ) {
        data.Dispose();
      }
      data = null;

      if( disposing && components != null ) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    # region Arguments
    /// <summary>
    ///  Tato metoda nastavi hodnoty potrebnych argumentu. Tyto argumenty jsou potreba 
    ///  pro zobrazeni zpravy o investicnim zameru. Protoze zprava je primo navazana na 
    ///  znacku, nazev, zahajeni a dokonceni zakazky, je potreba zakazku nacist, aby se dalo 
    ///  pomoci Bindings zobrazit, co je potreba.
    /// </summary>
    public void NastavArgumenty( int kodZakazky, int kodInvZameru ) {

      // The force flag is read and then cleared, so a forced reload applies to this one call.
      // Without force, a call with the same job code skips reloading and keeps the current
      // bindings.
      bool temp = modulIZControl.force;
      modulIZControl.force = false;
      if( ( this.kodZakazky != kodZakazky ) || temp ) {
        // When the user declines, the stored codes stay as they were, so a later call with the
        // same job asks again; the chart is not updated either.
        if( !VratRozhrani( kodZakazky ) )
          return;

        this.kodZakazky = kodZakazky;
        this.kodInvZameru = kodInvZameru;

        // VratRozhrani returned true, so invZamer is set for this job, and this call depends on it.
        data = invZamer.VratInvZamer();

        // Nadefinuji Bindings
        this.NastavDataBindings();
      }

      //Nastavim argumenty pro grafiku;
      modulIZControl.graf.NastavArgumenty( kodInvZameru, invZamer, this.modulInvesticniZamer, dateTimePickerZahajeni.Value, dateTimePickerDokonceni.Value );

    }

    private bool VratRozhrani( int kodZakazky ) {

      this.modulInvesticniZamer = SdileneObjekty.ModulASPESpravce.VratModulInvesticniZamer();
      this.zakazka = SdileneObjekty.ModulASPESpravce.VratZakazku( kodZakazky );

      //Vytahny investicni zamer
      int[] mozneInvestZamery = this.modulInvesticniZamer.VratMozneInvesticniZamery( kodZakazky );
      // Only the first returned plan code is used; for example, codes {7, 9} open plan 7.
      if( mozneInvestZamery.Length > 0 ) {
        this.invZamer = this.modulInvesticniZamer.VratIInvZamer( kodZakazky, mozneInvestZamery[0] );
      }
      else {
        // Zeptej se na to, jestli chce udelat investicni zamer
        string messageText = StringResource.GetString("strCreateNewInvestmentProject");
        string messageCaption = StringResource.GetString("strCreateInvestmentProjectCaption");
        MessageBoxButtons messageButtons = MessageBoxButtons.YesNo;
        // Answering No returns false before any plan is created. The module and job fields have
        // already been replaced above.
        if( System.Windows.Forms.MessageBox.Show( this, messageText, messageCaption, messageButtons, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign ) == DialogResult.No )
          return false;

        // Vytvor novy investicni zamer 
        IVarianta aktVarianta = this.zakazka.VratAktualniVariantu();
        // The first entry of the returned code array identifies the newly created plan.
        int[] zam = this.modulInvesticniZamer.ZalozInvZamer( aktVarianta, kodZakazky );
        this.invZamer = this.modulInvesticniZamer.VratIInvZamer( kodZakazky, zam[0] );

      }

      return true;
    }

    #endregion

    /// <summary>
    /// The force argument is passed to the chart unchanged.
    /// </summary>
    public void UlozZmeny( bool force ) {
      modulIZControl.graf.UlozZmeny( force );
    }

    #region Visual Studio .NET

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvZamer));
      this.groupBoxStavba = new System.Windows.Forms.GroupBox();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.dateTimePickerDokonceni = new System.Windows.Forms.DateTimePicker();
      this.dateTimePickerZahajeni = new System.Windows.Forms.DateTimePicker();
      this.textBoxStavbaNazev = new System.Windows.Forms.TextBox();
      this.textBoxStavbaZnacka = new System.Windows.Forms.TextBox();
      this.labelZahajeni = new System.Windows.Forms.Label();
      this.labelDokonceno = new System.Windows.Forms.Label();
      this.groupBoxStavba.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // groupBoxStavba
      // 
      this.groupBoxStavba.Controls.Add(this.pictureBox1);
      this.groupBoxStavba.Controls.Add(this.dateTimePickerDokonceni);
      this.groupBoxStavba.Controls.Add(this.dateTimePickerZahajeni);
      this.groupBoxStavba.Controls.Add(this.textBoxStavbaNazev);
      this.groupBoxStavba.Controls.Add(this.textBoxStavbaZnacka);
      this.groupBoxStavba.Controls.Add(this.labelZahajeni);
      this.groupBoxStavba.Controls.Add(this.labelDokonceno);
      resources.ApplyResources(this.groupBoxStavba, "groupBoxStavba");
      this.groupBoxStavba.Name = "groupBoxStavba";
      this.groupBoxStavba.TabStop = false;
      // 
      // pictureBox1
      // 
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      // 
      // dateTimePickerDokonceni
      // 
      resources.ApplyResources(this.dateTimePickerDokonceni, "dateTimePickerDokonceni");
      this.dateTimePickerDokonceni.Name = "dateTimePickerDokonceni";
      this.dateTimePickerDokonceni.ValueChanged += new System.EventHandler(this.dateTimePickerZahajeniDokonceni_ValueChanged);
      // 
      // dateTimePickerZahajeni
      // 
      resources.ApplyResources(this.dateTimePickerZahajeni, "dateTimePickerZahajeni");
      this.dateTimePickerZahajeni.Name = "dateTimePickerZahajeni";
      this.dateTimePickerZahajeni.ValueChanged += new System.EventHandler(this.dateTimePickerZahajeniDokonceni_ValueChanged);
      // 
      // textBoxStavbaNazev
      // 
      resources.ApplyResources(this.textBoxStavbaNazev, "textBoxStavbaNazev");
      this.textBoxStavbaNazev.ForeColor = System.Drawing.SystemColors.WindowText;
      this.textBoxStavbaNazev.Name = "textBoxStavbaNazev";
      // 
      // textBoxStavbaZnacka
      // 
      resources.ApplyResources(this.textBoxStavbaZnacka, "textBoxStavbaZnacka");
      this.textBoxStavbaZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
      this.textBoxStavbaZnacka.Name = "textBoxStavbaZnacka";
      // 
      // labelZahajeni
      // 
      resources.ApplyResources(this.labelZahajeni, "labelZahajeni");
      this.labelZahajeni.Name = "labelZahajeni";
      // 
      // labelDokonceno
      // 
      resources.ApplyResources(this.labelDokonceno, "labelDokonceno");
      this.labelDokonceno.Name = "labelDokonceno";
      // 
      // InvZamer
      // 
      this.Controls.Add(this.groupBoxStavba);
      this.Name = "InvZamer";
      resources.ApplyResources(this, "$this");
      this.Resize += new System.EventHandler(this.InvZamer_Resize);
      this.groupBoxStavba.ResumeLayout(false);
      this.groupBoxStavba.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion


    #region Pomocné metody tykajici se DataBindings

    /// <summary>
    /// Clearing first lets NastavDataBindings run again after a new DataSet is loaded, without
    /// adding a second binding to the same property.
    /// </summary>
    protected void BindControl( System.Windows.Forms.Control c, string propertyName, DataSet ds, string navigationPath ) {
      c.DataBindings.Clear();
      c.DataBindings.Add( propertyName, ds, navigationPath );
    }


    /// <summary>
    /// Each path is table.column, so the DataSet must contain tables r_zakazky and r_zakazky_var
    /// with these columns.
    /// </summary>
    public void NastavDataBindings() {
      BindControl( textBoxStavbaZnacka, "Text", data, "r_zakazky.znacka" );
      BindControl( textBoxStavbaNazev, "Text", data, "r_zakazky.nazev" );
      BindControl( dateTimePickerZahajeni, "Value", data, "r_zakazky_var.zahajeni" );
      BindControl( dateTimePickerDokonceni, "Value", data, "r_zakazky_var.dokonceni" );
    }


    #endregion

    

    public void Smaz() {

    }

    private void InvZamer_Resize( object sender, System.EventArgs e ) {
      // Keeps the group box 10 pixels narrower than the control and keeps its height; a width of
      // 400 gives 390.
      this.groupBoxStavba.Size = new Size(this.Width - 10, this.groupBoxStavba.Size.Height);
    }

    private void dateTimePickerZahajeniDokonceni_ValueChanged( object sender, System.EventArgs e ) {
      // Both pickers share this handler. The picture is shown only when the start is later than
      // the finish; equal dates hide it.
      pictureBox1.Visible = ( dateTimePickerZahajeni.Value > dateTimePickerDokonceni.Value );
    }

  }

}
