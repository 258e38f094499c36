/*
 * Holds the shared static state of the print-report menu: a fixed table pairing program codes with
 * report titles, the report array, and a DataSet whose SubMenu table stores menu items as rows
 * linked to a parent by id. PridejLevelSubmenu gives each row its nesting depth by marking
 * parentless rows as level 0. It then calls ProchazejSubmenu, which goes down one level per
 * recursion and leaves the deepest level reached in nejLevel. The submenu table must be filled
 * before this pass runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeSdilene;

namespace AspeClient
{
    /////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Předvolení výstupní sestavy
    /// </summary>
    public sealed partial class MenuTisk
    {
        // the program codes of the old print menu; the reports of the menu are AspeClient.Sestava (frmTiskPreview.cs), set in MenuTisk.DefiniceSestav.cs
        struct SestavaProgramu
        {
            public   string prog;
            public   string nazev;

            public SestavaProgramu(string _prog, string _nazev) 
            {
                prog = _prog;
                nazev = _nazev;
            }
        }
        
        static Sestava[] sestavy;
        /// <summary>
        /// Each of the 20 codes appears once, but titles repeat, so a lookup by title can match
        /// more than one program.
        /// </summary>
        static SestavaProgramu[] sestavyProgramu = { new SestavaProgramu ("ImpNP", "Velký náhled"),
                                     new SestavaProgramu("TiskPS", "Soupis vyměřených prací a dodávek"),
                                     new SestavaProgramu("TiskPV", "Podrobný rozpočet - propočty"),
                                     new SestavaProgramu("TiskZaRozpocet", "Soupis prací"),
                                     new SestavaProgramu("Hlavicka", "Krycí list"),
                                     new SestavaProgramu("TiskSzp", "Souhrnná stavební pásma"),
                                     new SestavaProgramu("TiskRG", "Položkové rozpočty"),
                                     new SestavaProgramu ("TiskRozpoctuVykazVymer", "Výkaz výměr"),
                                     new SestavaProgramu ("TiskRozpoctuSouhrnnyVykaz", "Souhrnný výkaz výměr" ),
                                     new SestavaProgramu("TiskRozpoctuUzavrenyVykazVymer", "Uzavřený výkaz výměr con"),
                                     new SestavaProgramu ("TiskPSHmotnosti", "Hmotnosti položek"),
                                     new SestavaProgramu ("TiskPSDodavky", "Dodávky"),
                                     new SestavaProgramu ("TiskPSPolozkyBezPoct", "Položky bez počtů"),
                                     new SestavaProgramu ("TiskRozpoctyPS", "Přehled rozpočtů"),
                                     new SestavaProgramu ("TiskRozpoctyStavu", "Stavy rozpočtů"),
                                     new SestavaProgramu("TiskZP", "Soupis prací"),
                                     new SestavaProgramu ("Design", "Platforma s interaktivními položkami"),
                                     new SestavaProgramu ("Radky", "Souhrnný ceník"),
                                     new SestavaProgramu("TiskCeniku", "Ceník"),
                                     new SestavaProgramu("ImpExportEXCEL", "Ceník"),
                                   };
        static DataSet submenu;

        /// <summary>
        /// Column names of the SubMenu table. The row filters below spell id_predch and level
        /// literally, so renaming a column here needs the same change in those filter strings.
        /// </summary>
        const string tab = "SubMenu";
        const string ColumnId = "id";
        const string ColumnParentId = "id_predch";
        const string ColumnName = "nazev";
        const string ColumnEnable = "enable";
        const string ColumnLevel = "level";
        const string CommandColumn = "command";
        const string UsedColumn = "pouzit";
        const string ColumnAppearance = "cara";
        /// <summary>
        /// After PridejLevelSubmenu this holds the deepest level assigned. It is 0 when no row has
        /// children.
        /// </summary>
        static int nejLevel;
        private AspeServer.Interface.IVarianta varianta;

        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Doplní úroveň zanoření všem položkám submenu
        /// </summary>
        [Modify("PS", @"1.2.2005")]
        private static void PridejLevelSubmenu()
        {
            // Rows whose parent column is null are the roots. Only rows reachable from them get a
            // level, and other rows keep their previous value.
            foreach (DataRow drsm in submenu.Tables[tab].Select("id_predch is null "))
            {
                drsm[ColumnLevel] = 0;
            }
            ProchazejSubmenu(0);
        }

        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Nastaví potomkům položek dané úrovně úroveň o jednu vyšší
        /// </summary>
        [Modify("PS", @"1.2.2005")]
        private static void ProchazejSubmenu(Int32 level)
        {
            // This is set on every call, so the last call, the one that finds no children, leaves
            // the deepest level here. With roots, children and grandchildren, the calls run with
            // 0, 1 and 2 and stop with nejLevel at 2.
            nejLevel = level;
            Boolean nalezen = false;
            foreach (DataRow drsm in submenu.Tables[tab].Select("level = " + level.ToString()))
            {
                // Children are found by matching their parent column against this row's id, and
                // each one gets one level more than its parent.
                foreach (DataRow drsm_pc in submenu.Tables[tab].Select("id_predch = " + drsm[ColumnId].ToString()))
                {
                    nalezen = true;
                    drsm_pc[ColumnLevel] = level + 1;
                }
            }
            // Recursion continues only while some row at this level has a child, so the number of
            // calls is the tree depth plus one.
            if (nalezen) { ProchazejSubmenu(level + 1); }
        }


        
        /// <summary>
        /// These are static, so their values are shared by every MenuTisk instance.
        /// </summary>
        private static Tools.ToolBarButtonMenuEventArgs CurrentMenuArgs; 
        private static bool povedlo_se;
        private static bool hotovo;
    }
}
