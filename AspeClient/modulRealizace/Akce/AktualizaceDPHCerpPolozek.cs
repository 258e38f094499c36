/*
 * A Windows Forms dialog that collects the codes of rows in a variant's ZP data whose k_faktura is
 * not positive, and passes them to modulReal.AktualizujDPHPolozkyZP. The scope is chosen in the
 * embedded vyberObjektu1 control: a date period, a list of node codes passed in by the caller, or
 * objects picked in the control. The constructors load the variant into the control, subscribe to
 * its events and set up list mode. button1_Click then builds the code list, makes the call and
 * reports the count, offering to run again.
 */
using System; using System.Windows.Forms; using System.Drawing; using System.Data; using System.Collections; using System.Collections.Generic; using AspeClient.SdileneCtrls; using AspeSdilene.Enums; using AspeServer.Interface; using AspeClient.modulAspe;
namespace AspeClient.modulRealizace.Akce {
public class AktualizaceDPHCerpPolozek : AspeClient.Tools.AspeBaseForm {
IVarianta varianta;
ArrayList OznaceneList;
TYP_UZLU TypVybranehoUzlu;
AspeClient.SdileneCtrls.VyberObjektuObdobi vyberObjektu1;
Button btnZmena;
Button btnStorno;
Panel panel1;
private System.ComponentModel.Container components = null;
bool ValorZvlast = false, spolZP = false; int typSdruzeni = 0;
ImodulRealizace modulReal = null;
/// <summary>
/// With a null or empty list, list mode is turned off, so button1_Click takes its codes from
/// vyberObjektu1.vratKodyObjektu instead.
/// </summary>
public AktualizaceDPHCerpPolozek(IVarianta var, ArrayList _Oznacene,ImodulRealizace modulR) {
  InitializeComponent();
  this.DialogResult = DialogResult.Cancel;
  modulReal = modulR;
  varianta = var;  OznaceneList = _Oznacene;
  vyberObjektuInit(varianta.KodVety);
  if (!vyberObjektu1.vyberZeSeznamu) { int kodObjektu = vyberObjektu1.KodObjektu; }
  if (_Oznacene == null || _Oznacene.Count == 0) {
    vyberObjektu1.vyberZeSeznamu = false; return;    
  }  vyberObjektu1.InfoPoctuPrvkuSeznamu(_Oznacene.Count, TYP_UZLU.Etapa);
}

/// <summary>
/// typ_uzel decides how button1_Click matches list codes. For Etapa a code is compared with the
/// row's own kod; otherwise it is compared with the row's k_etapa.
/// </summary>
public AktualizaceDPHCerpPolozek(IVarianta var, ArrayList _Oznacene, bool vyberZeSeznamu, TYP_UZLU typ_uzel,ImodulRealizace modulR) {
  InitializeComponent();
  modulReal = modulR;
  varianta = var; OznaceneList = _Oznacene; TypVybranehoUzlu = typ_uzel;
  vyberObjektuInit(varianta.KodVety);
  if (!vyberObjektu1.vyberZeSeznamu) { int kodObjektu = vyberObjektu1.KodObjektu; }
  if (vyberZeSeznamu) {
    if (typ_uzel == TYP_UZLU.Etapa) {
      vyberObjektu1.InfoPoctuPrvkuSeznamu(_Oznacene.Count, TYP_UZLU.Etapa);
    } else vyberObjektu1.InfoPoctuPrvkuSeznamu(_Oznacene.Count, TYP_UZLU.Objekt);
  } else vyberObjektu1.vyberZeSeznamu = false;
}

/// <summary>
/// Needs vyberObjektu1, which InitializeComponent creates, so both constructors call it after
/// InitializeComponent.
/// </summary>
void vyberObjektuInit(int kodVety) {
  vyberObjektu1.InicializujVariantu(kodVety, false);
  vyberObjektu1.OnVybratNeboSeznam += new AspeClient.SdileneCtrls.VyberObjektuObdobi.VybratNeboSeznamChg(ZmenaVyberu);
  vyberObjektu1.zmenenObjekt += new AspeClient.SdileneCtrls.VyberObjektuObdobi.ZmenaObjektu(ZmenaVyberuO);
}
void ZmenaVyberu(object sender, EventArgs e) {
}
void ZmenaVyberuO(object sender, EventArgs e) {
  if (!vyberObjektu1.vyberZeSeznamu) {
    int kodObjektu = vyberObjektu1.KodObjektu;
  }
}  
  protected override void Dispose(bool disposing) {
    if (disposing) { if (components != null) { components.Dispose(); } }
    base.Dispose(disposing);
  }

  private void InitializeComponent() {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AktualizaceDPHCerpPolozek));
    this.btnZmena = new System.Windows.Forms.Button();
    this.btnStorno = new System.Windows.Forms.Button();
    this.panel1 = new System.Windows.Forms.Panel();
    this.vyberObjektu1 = new AspeClient.SdileneCtrls.VyberObjektuObdobi();
    ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
    this.panel1.SuspendLayout();
    this.SuspendLayout();
    // 
    // errorProvider
    // 
    resources.ApplyResources(this.errorProvider, "errorProvider");
    // 
    // helpProvider
    // 
    resources.ApplyResources(this.helpProvider, "helpProvider");
    // 
    // btnZmena
    // 
    resources.ApplyResources(this.btnZmena, "btnZmena");
    this.btnZmena.Name = "btnZmena";
    this.helpProvider.SetShowHelp(this.btnZmena, ((bool)(resources.GetObject("btnZmena.ShowHelp"))));
    this.toolTip.SetToolTipTitle(this.btnZmena, resources.GetString("btnZmena.ToolTipTitle"));
    this.btnZmena.Click += new System.EventHandler(this.button1_Click);
    // 
    // btnStorno
    // 
    resources.ApplyResources(this.btnStorno, "btnStorno");
    this.btnStorno.Name = "btnStorno";
    this.helpProvider.SetShowHelp(this.btnStorno, ((bool)(resources.GetObject("btnStorno.ShowHelp"))));
    this.toolTip.SetToolTipTitle(this.btnStorno, resources.GetString("btnStorno.ToolTipTitle"));
    this.btnStorno.Click += new System.EventHandler(this.button2_Click);
    // 
    // panel1
    // 
    this.panel1.Controls.Add(this.vyberObjektu1);
    resources.ApplyResources(this.panel1, "panel1");
    this.panel1.Name = "panel1";
    this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
    this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
    // 
    // vyberObjektu1
    // 
    this.vyberObjektu1.KodObjektu = -1;
    this.vyberObjektu1.KodStavDilu = -1;
    resources.ApplyResources(this.vyberObjektu1, "vyberObjektu1");
    this.vyberObjektu1.Name = "vyberObjektu1";
    this.helpProvider.SetShowHelp(this.vyberObjektu1, ((bool)(resources.GetObject("vyberObjektu1.ShowHelp"))));
    this.toolTip.SetToolTipTitle(this.vyberObjektu1, resources.GetString("vyberObjektu1.ToolTipTitle"));
    this.vyberObjektu1.VyberJenPoslednichObjektu = false;
    this.vyberObjektu1.VyberObj = true;
    this.vyberObjektu1.VyberVar = true;
    this.vyberObjektu1.vyberZeSeznamu = true;
    // 
    // AktualizaceDPHCerpPolozek
    // 
    resources.ApplyResources(this, "$this");
    this.Controls.Add(this.btnStorno);
    this.Controls.Add(this.panel1);
    this.Controls.Add(this.btnZmena);
    this.Name = "AktualizaceDPHCerpPolozek";
    this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
    this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
    ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
    this.panel1.ResumeLayout(false);
    this.ResumeLayout(false);

  }

  
/// <summary>
/// The Storno button closes the dialog without calling the module.
/// </summary>
private void button2_Click(object sender, System.EventArgs e) {  this.Close();    }

private void button1_Click(object sender, System.EventArgs e) {
  int pocetAktualizovanychRad = 0;
  DataSet dataS = null;
  // In period mode only rows between ObdobiOd and ObdobiDo are fetched; otherwise all rows of the
  // variant are fetched.
  if (vyberObjektu1.VyberObdobi) {
    dataS = varianta.VratZPVariantyPodleObdobi(false, false, vyberObjektu1.ObdobiOd, vyberObjektu1.ObdobiDo);
  } else {
    dataS = varianta.VratZPVarianty(false, false);
  }  
  // Only the first table is copied into a new DataSet, and the loops below read that copy.
  DataSet dS = new DataSet(dataS.DataSetName);
  dS.Tables.Add(dataS.Tables[0].Copy());

  ArrayList kody;

  if (vyberObjektu1.vyberZeSeznamu) {
    kody = OznaceneList;
  } else {
    kody = vyberObjektu1.vratKodyObjektu();
  }

  ArrayList kodyZPMoznychKAktualizaciDPH = new System.Collections.ArrayList();

  // In period mode kody is not used, and every row passing the k_faktura test is taken.
  if (vyberObjektu1.VyberObdobi) {
    foreach (DataRow dR in dS.Tables[0].Rows) {
      int k_etapa = dR["k_etapa"].VratJakoIntIDBnull();
      int kodZP = Convert.ToInt32(dR["kod"]);
      int  k_faktura= dR["k_faktura"].VratJakoIntIDBnull();
      // Only rows whose k_faktura is zero or less are taken.
      if (k_faktura <= 0) {  
        kodyZPMoznychKAktualizaciDPH.Add(kodZP);
        pocetAktualizovanychRad++;
      }
    }//foreach
  } else if (kody != null) {
    // A row is added once for each matching code. With kody {5, 5} and one row whose k_etapa is 5,
    // that kodZP is added twice and the count reaches 2.
    foreach (int kod in kody) {
      foreach (DataRow dR in dS.Tables[0].Rows) {
        int k_etapa = dR["k_etapa"].VratJakoIntIDBnull();
        int kodZP = Convert.ToInt32(dR["kod"]);
        int k_faktura = dR["k_faktura"].VratJakoIntIDBnull();
        if (k_faktura <= 0) {
          // List mode with TypVybranehoUzlu Etapa and kod 12 matches only the row whose kod is 12.
          // Any other type matches every row whose k_etapa is 12.
          if (vyberObjektu1.vyberZeSeznamu && (TypVybranehoUzlu==TYP_UZLU.Etapa ? kodZP==kod : k_etapa == kod)) {
            kodyZPMoznychKAktualizaciDPH.Add(kodZP);
            pocetAktualizovanychRad++;
          } else if (!vyberObjektu1.vyberZeSeznamu && ( kod == k_etapa)) {
            kodyZPMoznychKAktualizaciDPH.Add(kodZP);
            pocetAktualizovanychRad++;
          }
        }//k_faktura
      }//foreach
    } //kody
  }

  // Called even when no code was collected.
  modulReal.AktualizujDPHPolozkyZP(kodyZPMoznychKAktualizaciDPH);

  // The count is the number of entries added, not of distinct rows. Answering Yes keeps the dialog
  // open for another run.
  if (pocetAktualizovanychRad > 0) {
    if (MessageBox.Show("Aktualizace DPH čerpaných položek podle DPH u položek rozpočtu proběhla úspěšně.\n Počet aktualizovaných zjišťovacích protokolů: " + pocetAktualizovanychRad + "\nPřejete si pokračovat v aktualizaci ?", "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) ==  DialogResult.No) {
      this.Close();    
    }
  } else {
    MessageBox.Show("Nejsou zjišťovací protokoly k aktualizaci DPH čerpaných položek.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
  }
}//button1_Click
 
}
}
