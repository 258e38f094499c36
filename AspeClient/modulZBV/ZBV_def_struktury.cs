using System.Windows.Forms;
using AspeSdilene.Enums;
using AspeClient.modulRealizace.Dodatky;
using AspeClient.Rozpocet;
using NodeType = AspeSdilene.Enums.TYP_UZLU;


namespace AspeClient.modulZBV
{
	/// <summary>
	/// Struktura obsazujici data o uzlu rozpisovaciho stromu v ZBV.
	/// </summary>
    public class NODEDATA
	{
        public NodeType TypDatUzlu;

		/// <summary>
		/// Kod nodu zobrazeneho podle typu uzlu.
        /// Pokud je typ = NodeType.typRSTROMVETVE, pak jde o kod TRSTROM a v KodRStrom je kod RSTROM.
		/// </summary>
		public int kod;						

		public bool boolNacteno;

        public TreeNode uzel;


        /// <summary>
        /// Such a fictive subtree has children in RSTROM that have no link to the children in the
        /// bill of materials.
        /// </summary>
        public bool boolJeFiktivni;          // pokud jde o podstrom v kusovniku, ktery ma sice potomky v RSTROM, ale tito nemaji svazek s tema v kusovniku

        public int KodRStrom;
        public int KodRStromPredchudce;
        
        // Pro urceni typu uzlu a zjisteni, jestli uzel obsahuje nahrana data
        public NODEDATA(NodeType _TypDatUzlu, int _kod)
		{
			TypDatUzlu = _TypDatUzlu;
			kod = _kod;
			boolNacteno = false;
			uzel = null;
			boolJeFiktivni = false;
		}
	}


	/// <summary>
    /// Struktura obsazujici vybrany uzel v rozpisovaciho stromu v ZBV.
    /// Toto se pouziva pro zavolani jednotlivych zalozek na rozvrhovani realizace.
    /// </summary>
    public struct UzelRozvazaniRealizace
    {
        public NodeType typ_uzlu;
        public int level;
        public int kodRstrom;

        public UzelRozvazaniRealizace(NodeType typ_uzlu, int level)
        {
            this.typ_uzlu = typ_uzlu;
            this.level = level;
            // -1 marks that no RSTROM code has been set.
            this.kodRstrom = -1;
        }

        // Zavola se, kdyz se objekt inicializuje z treeNode v ZBV
        public UzelRozvazaniRealizace(TreeNode node)
        {
            level = node.Level;

            // Zde se rozpoznava, jestli ma z kusovniku stavu (znacka) nebo z rozpoctu (Nodedata)

            if(node.Tag is NODEDATA)
            {
                // NODEDATA is a class, so only its fields are copied into this struct. Later
                // changes to the node data do not show up here.
                NODEDATA nd = (NODEDATA) node.Tag;
            
                typ_uzlu = nd.TypDatUzlu;
            
                this.kodRstrom = nd.KodRStrom;
            }
            else
            {
                // Any Tag that is not NODEDATA is cast straight to Znacka. A null or different Tag
                // makes this cast throw.
                Znacka nd = (Znacka)node.Tag;

                typ_uzlu = nd._Typ;

                this.kodRstrom = nd._KodRStrom;
            }
        }

        //Vyuziva se pro regulární diagram
        public UzelRozvazaniRealizace(int kod)
        {
            level = 0;
            // Only the code is known here, so the type stays at the enum default and the level at
            // zero.
            typ_uzlu = default(NodeType);
            this.kodRstrom = kod;
        }

        // Zavola se, kdyz se objekt inicializuje z DIS_RUPD
        public UzelRozvazaniRealizace(NodeType typ_uzlu, int level, int kod)
        {
            this.typ_uzlu = typ_uzlu;
            this.level = level;
            this.kodRstrom = kod;
        }
    }

}
