/*
 * Declares the events the budget tree raises to the module that hosts it, and the state that
 * module sets on it. Each delegate declared here takes a single object as its source. The tree
 * raises OnAktualizujGrid, OnAktualizujZmenuVybrane and OnSmazPrvky only after checking them for
 * null, so with no subscriber nothing happens.
 */
using System;
using System.Windows.Forms;

namespace AspeClient.Rozpocet
{
    /// <summary>
    /// Události stromu rozpočtu, na které se modulRozpocetControl přihlašuje, a stav, který mu nastavuje
    /// (panel údajů, odkaz na modul, blokování výběru); napsáno z volajících, žádný díl třídy je nenesl.
    /// </summary>
    public partial class RozpocetStrom
    {
        public delegate void OceneniPodleAUER(object zdroj);
        public delegate void OceneniPodleDZ(object zdroj);
        public delegate void OceneniPodleDodavatelskeVarianty(object zdroj);
        public delegate void OceneniPodleExcPeldaria(object zdroj);
        public delegate void OceneniPodleObjektoveSkladby(object zdroj);
        public delegate void OceneniPodleStavby(object zdroj);
        public delegate void OceneniPotrebPodleDZ(object zdroj);
        public delegate void PreceneniZmenouOC(object zdroj);
        public delegate void PrepocetPodleKoef(object zdroj);
        public delegate void PrepocetRozpusteni(object zdroj);
        /// <summary>
        /// OnSmazPrvky receives the tree itself as zdroj, and only when the selected node is not
        /// the root. The subscriber does the deleting. Afterwards the tree only refreshes its
        /// toolbar states.
        /// </summary>
        public delegate void SmazPrvky(object zdroj);
        public delegate void Tender(object zdroj);
        public delegate void KopirujPrvky(object zdroj);

        public event AktualizaceDZ OnAktualizaceDZ;
        /// <summary>
        /// Receives an ArrayList of up to VisibleCount + 1 nodes, starting at TopNode and following
        /// NextVisibleNode. It is skipped when the tree has no top node.
        /// </summary>
        public event AktualizujGridCallBack OnAktualizujGrid;
        /// <summary>
        /// Receives the row index of the selected node among the visible nodes. It is not raised
        /// when nothing is selected.
        /// </summary>
        public event AktualizujZmenuVybraneCallBack OnAktualizujZmenuVybrane;
        public event BeforeZalozeniNoveCallBack OnBeforeZalozeniNove;
        public event ExportExcel OnExportExcel;
        public event ExportOHL OnExportOHL;
        public event ExportRozpoctu7 OnExportRozpoctu7;
        public event ExportRozpoctu8 OnExportRozpoctu8;
        public event ExportNabidky7 OnExportNabidky7;
        public event ExportNabidky8 OnExportNabidky8;
        public event HromadnaZmenaDodatku OnHromadnaZmenaDodatku;
        public event HromadnaZmenaObjektu OnHromadnaZmenaObjektu;
        public event HromadnaZmenaPR OnHromadnaZmenaPR;
        public event ImportExcel OnImportExcel;
        public event ImportExcelSELDARO20 OnImportExcelSELDARO20;
        public event ImportXLSRozpad OnImportXLSRozpad;
        public event KopirujPrvky OnKopirujPrvky;
        public event OceneniPodleAUER OnOceneniPodleAUER;
        public event OceneniPodleDZ OnOceneniPodleDZ;
        public event OceneniPodleDodavatelskeVarianty OnOceneniPodleDodavatelskeVarianty;
        public event OceneniPodleExcPeldaria OnOceneniPodleExcPeldaria;
        public event OceneniPodleObjektoveSkladby OnOceneniPodleObjektoveSkladby;
        public event OceneniPodleStavby OnOceneniPodleStavby;
        public event OceneniPotrebPodleDZ OnOceneniPotrebPodleDZ;
        public event PreceneniZmenouOC OnPreceneniZmenouOC;
        public event PrepocetPodleKoef OnPrepocetPodleKoef;
        public event PrepocetRozpusteni OnPrepocetRozpusteni;
        public event SmazPrvky OnSmazPrvky;
        public event Tender OnTender;

        /// <summary>Panel údajů vybraného uzlu (nastavuje modulRozpocetControl).</summary>
        public UserControl ucBaseStrongRef;
        /// <summary>Záložka dodavatelů údajů objektu, je-li zobrazena.</summary>
        public AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.ucDodavateleSplit _ucDodavateleSplitRef;
        /// <summary>
        /// Set through SetmodulRozpocetControlRef. While it is null, UpdateToolBarButtonStates
        /// treats write access as denied, so Save and Remove stay disabled.
        /// </summary>
        internal modulRozpocetControl _modulRozpocetControlRef;
        /// <summary>Modul právě čte data uzlu: výběr nepřenačítá údaje.</summary>
        public bool CtiData;
        /// <summary>Výběr uzlu nemá vyvolat načtení (modul vybírá sám).</summary>
        public bool BlokovaniSelectu;
        public bool SuspendBeforeSelect;
        public bool ZmenaDod;
        /// <summary>
        /// VytvorStrom sets this from the manager's povolVyssiAgregace for the variant's record
        /// code on every rebuild. The property adds no logic of its own.
        /// </summary>
        private bool _ZobrazeniBezSD;
        /// <summary>Strom se zobrazuje bez stavebních dílů (položky přímo pod objektem).</summary>
        public bool ZobrazeniBezSD
        {
            get { return _ZobrazeniBezSD; }
            set { _ZobrazeniBezSD = value; }
        }
        private TreeNode selectedPreviously;
        /// <summary>
        /// Volatile, so a write made on one thread is seen by reads on another without being
        /// cached.
        /// </summary>
        private volatile bool th_end;
        private volatile bool th_end_ob;
        private bool pocedlo_se_ob;
    }
}
