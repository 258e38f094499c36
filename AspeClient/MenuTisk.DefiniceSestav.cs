/*
 * Builds, once per process, the static data behind the print menu: a DataSet with one table of
 * submenu headings, and the sestavy array of Sestava report entries. The table keys each heading
 * by a small Id and nests a heading under another through its parent Id, with DBNull marking a
 * top-level heading. A Sestava entry points at a heading by carrying that Id as its submenu
 * number, so heading Ids and the numbers used in sestavy have to be kept in step by hand. The
 * steps run in a fixed order: columns and key, then heading rows, then PridejLevelSubmenu, then
 * sestavy. Captions come either from StringResource lookups or from literal strings. Neither a
 * report code nor a report type is unique in sestavy: "9.1" names two different reports, and
 * LIMITY_DODAVATELE appears as both 4.3.2 and 7.5.
 */
using System;
using System.Windows.Forms;
using AspeClient.Tools;
using C1.Win.C1Input;
using C1.Win.C1List;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Data;
using AspeServer.Interface;

namespace AspeClient
{
    /// <summary>
    /// Třída Menu_Tisk pro správu položek v menu tisk
    /// </summary>
    public sealed partial class MenuTisk
    {
        /// <summary>
        /// Static constructor: the runtime runs it once, before the first access to a static member
        /// of MenuTisk or the first instance of it, and it fills the static fields submenu and
        /// sestavy. Every StringResource.GetString call below runs at that moment, not when the
        /// menu is opened. If anything here throws, the runtime wraps it in a
        /// TypeInitializationException, and every later use of MenuTisk fails with the same
        /// exception for the life of the process. Any lookup or computation added here that can
        /// throw therefore disables the whole print menu, not just one item.
        /// </summary>
        [AspeSdilene.ModifyAttribute("PS", "26.1.2005", AspeSdilene.TypUpravy.Verze, Popis = "naplneni submenu")]
        [AspeSdilene.ModifyAttribute("PS", "1.2.2005", AspeSdilene.TypUpravy.Verze, Popis = "vytvareni struktury submenu")]
        [AspeSdilene.ModifyAttribute("PS", "12.1.2005", AspeSdilene.TypUpravy.Verze, Popis = "Pridani polozek do menu")]
        static MenuTisk()
        {

            // The table is named with tab, and every insert below finds it again through
            // submenu.Tables[tab]. The name given here and the name used in those lookups must
            // stay the same, or the indexer returns null and the first Rows.Add throws a
            // NullReferenceException.
            DataTable t = new DataTable(tab);
            // Create and define columns in the table.
            DataColumn c = new DataColumn(ColumnId, typeof(System.Int16));
            // The columns are added in a fixed order, and that order is what the row inserts below
            // depend on. Rows.Add with an object array assigns values by column position, not by
            // name. Id is position 0, so the first value of every array lands here. A new column
            // inserted ahead of the first five would shift every value one column along, and most
            // inserts would then fail on type conversion.
            t.Columns.Add(c);
            // Parent Id is position 1 and is also Int16. DBNull marks a top-level heading. Only
            // the headings with Id 8 and Id 7 carry a value, 50. AllowDBNull is left at its
            // default of true, so DBNull is accepted. No DataRelation is defined, so a parent
            // value that matches no Id is stored without any error.
            c = new DataColumn(ColumnParentId, typeof(System.Int16));
            t.Columns.Add(c);
            // The caption is position 2. It holds either the result of a StringResource lookup or
            // a literal string written into the insert. The same text can appear on more than one
            // heading: Id 4 and Id 8 use the same resource key.
            c = new DataColumn(ColumnName, typeof(System.String));
            t.Columns.Add(c);
            // Enable is position 3. Every heading row added in this constructor passes true here.
            c = new DataColumn(ColumnEnable, typeof(System.Boolean));
            t.Columns.Add(c);
            // Position 4 is typed as the nested KamDatCaru enum, the same type that the last
            // argument of each Sestava takes. Each heading row passes KamDatCaru.ZADNA. Reading
            // the cell returns a boxed KamDatCaru, so it is cast back to that enum type rather
            // than compared with a bare integer.
            c = new DataColumn(ColumnAppearance, typeof(KamDatCaru));
            t.Columns.Add(c);
            // Level is position 5, an Int32. No row array below reaches this far, because each
            // supplies five values, so the cell is DBNull right after Rows.Add. Unboxing DBNull to
            // int throws an InvalidCastException, so a reader must check for DBNull unless
            // something has stored a number first. PridejLevelSubmenu is the next step after the
            // inserts.
            c = new DataColumn(ColumnLevel, typeof(System.Int32));
            t.Columns.Add(c);
            // Position 6 is typed as ToolBarButtonCommand. The inserts here never set it, so it
            // starts as DBNull. A direct cast of DBNull.Value to ToolBarButtonCommand throws an
            // InvalidCastException, so code reading this cell must handle DBNull until something
            // has assigned a command.
            c = new DataColumn(CommandColumn, typeof(AspeClient.Tools.ToolBarButtonCommand));
            t.Columns.Add(c);
            // Used is position 7, a Boolean. Like Level and the command, it is DBNull after every
            // insert here. Casting that value to bool throws, so it is tested for DBNull, or
            // assigned, before it is read as a flag.
            c = new DataColumn(UsedColumn, typeof(System.Boolean));
            t.Columns.Add(c);

            // Making Id the primary key also sets it to unique and non-null. Adding a second row
            // with an Id already present throws a ConstraintException, and a DBNull Id throws a
            // NoNullAllowedException. Uniqueness covers the whole table, not each parent, so a
            // nested heading such as 8 cannot reuse any top-level Id. The key also lets Rows.Find
            // look up a heading by its Id.
            t.PrimaryKey = new DataColumn[] { t.Columns[ColumnId] };

            // Create DataSet and add table
            submenu = new DataSet();
            // A DataTable can belong to only one DataSet, and adding it to a second one throws an
            // ArgumentException. From here on, the inserts reach the table through
            // submenu.Tables[tab] rather than the local t. Both refer to the same table object.
            submenu.Tables.Add(t);


            // tabulka s definici menu
            DataRow r = submenu.Tables[tab].NewRow();
            

            // The first heading. The five values fill positions 0 to 4. When an array has fewer
            // values than there are columns, the remaining columns take their default value, which
            // is DBNull here because none is set. The literal 1 is an int, and the DataTable
            // converts it into the Int16 column. An Id outside -32768 to 32767 would fail that
            // conversion and throw. The TORLADOR entries 3.6.1 to 3.6.22 carry submenu number 1.
            submenu.Tables[tab].Rows.Add(new object[] {1, System.DBNull.Value, StringResource.GetString("str3_6_ListOfWorks")
                                                           	,true,MenuTisk.KamDatCaru.ZADNA});
            // Id 2 groups the TORLADOR entries 3.5.1 and 3.5.2. Rows stay in insertion order,
            // because the primary key does not sort them. Enumerating Rows therefore yields Id 1,
            // 2, 4, 3, 9 and so on, and code that needs Id order must sort for itself.
            submenu.Tables[tab].Rows.Add(new object[] {2, System.DBNull.Value, StringResource.GetString("str3_5_BuildingPartList")
                                                           , true,MenuTisk.KamDatCaru.ZADNA});
            // Id 4 collects 3.13.1 to 3.13.9 for both TORLADOR and NAB, so one heading gathers
            // entries from two modules. Its caption key is the same one the nested heading with Id
            // 8 uses.
            submenu.Tables[tab].Rows.Add(new object[] {4, System.DBNull.Value, StringResource.GetString("str3_13_ChangesApproval")
                                                           , true,MenuTisk.KamDatCaru.ZADNA});
            // Id 3 is added after Id 4, which shows that the insert order is free as long as each
            // Id appears once. The TORLADOR entries 4.3.1 to 4.3.4 carry submenu number 3.
            submenu.Tables[tab].Rows.Add(new object[] {3, System.DBNull.Value, StringResource.GetString("str4_3_Requirements")
                                                           , true,MenuTisk.KamDatCaru.ZADNA});
            // The caption here is literal text rather than a StringResource lookup, so the text
            // shown does not depend on the resources. The entries 3.16.1 and 3.16.2 carry submenu
            // number 9 in both their TORLADOR and their NAB form.
            submenu.Tables[tab].Rows.Add(new object[] {9, System.DBNull.Value, "3.16 - Smluvní dodatky"
                                                           , true,MenuTisk.KamDatCaru.ZADNA});

            //7.Fin
            submenu.Tables[tab].Rows.Add(new object[] {70, System.DBNull.Value, StringResource.GetString("str7_Invoicing")
                                                           , true,MenuTisk.KamDatCaru.ZADNA});
            // Id 60 is a top-level heading for most 6.x entries, including 6.17. The entries
            // 6.15.x and 6.16.x carry 61 and 62 instead. Those headings have a DBNull parent, so
            // they sit next to this one, not under it.
            submenu.Tables[tab].Rows.Add(new object[] {60, System.DBNull.Value, StringResource.GetString("str6_MakingUseOfMeans")
                                                           , true,MenuTisk.KamDatCaru.ZADNA});
            // Id 50 is the parent of the nested headings 8 and 7. Most NAB entries in sestavy
            // carry 50 as their submenu number, apart from 3.13.x, 3.16.x, 3.20 to 3.22 and
            // 3.23.x. Because no relation is defined, the table would also accept the children if
            // they were added before this row, so nothing here checks that the link is valid.
            submenu.Tables[tab].Rows.Add(new object[] {50, System.DBNull.Value, StringResource.GetString("strDodatky")
                                                           , true,MenuTisk.KamDatCaru.ZADNA});
            

            // Id 5 groups the TORLADOR entries 3.8.1 to 3.8.6.
            submenu.Tables[tab].Rows.Add(new object[] {5,System.DBNull.Value,StringResource.GetString("strSELDAROFormulare")
                                                           	,true,MenuTisk.KamDatCaru.ZADNA});
            // Id 6 groups the TORLADOR entries 3.9.1 to 3.9.6. The NAB versions of 3.9.4 and 3.9.5
            // carry 50 instead, so the same report code ends up under different headings depending
            // on the module. The heading with Id 7 uses the same caption key.
            submenu.Tables[tab].Rows.Add(new object[] {6,System.DBNull.Value,StringResource.GetString("strFormulareTELDAREL")
                                                           	,true,MenuTisk.KamDatCaru.ZADNA});
            // Id 71 is a top-level heading with a DBNull parent. It is not nested under the
            // invoicing heading with Id 70, even though 7.6.1 to 7.6.3 point here while the other
            // 7.x entries point at 70.
            submenu.Tables[tab].Rows.Add(new object[] {71,System.DBNull.Value,StringResource.GetString("strFakturySELDARO")
                                                           	,true,MenuTisk.KamDatCaru.ZADNA});
            // The caption is a literal rather than a resource lookup. The entries 7.9.1 to 7.9.4,
            // all for CEN, carry submenu number 72.
            submenu.Tables[tab].Rows.Add(new object[] {72,System.DBNull.Value,"7.9 - Faktura sdružení"
                                                           	,true,MenuTisk.KamDatCaru.ZADNA});
            
            // This is the first nested heading. The int 50 is converted into the Int16 parent
            // column. It shows the same caption text as the top-level heading with Id 4, but it
            // sits at a different place in the tree.
            submenu.Tables[tab].Rows.Add(new object[] 
                                             {8,50,StringResource.GetString("str3_13_ChangesApproval")
                                                                        ,true,MenuTisk.KamDatCaru.ZADNA});
            // This heading is nested under 50, like Id 8, and shares its caption key with Id 6.
            // Ids need not be consecutive or grouped by parent. They only have to be unique across
            // the whole table, because of the primary key.
            submenu.Tables[tab].Rows.Add(new object[] 
                                             {7,50,StringResource.GetString("strFormulareTELDAREL")
                                                                        ,true,MenuTisk.KamDatCaru.ZADNA});

            // Id 51 is top-level, with a DBNull parent, even though only NAB entries point at it.
            // These are 3.23.1 and 3.23.2. It is not placed under 50, where most NAB entries go.
            // The caption is a literal.
            submenu.Tables[tab].Rows.Add(new object[] { 51, System.DBNull.Value, "3.23 - Závěrečné ZBV"
                                                           , true,MenuTisk.KamDatCaru.ZADNA});


            // Id 61 sits next to 60 as a separate top-level heading, because its parent is DBNull.
            // The CEN entries 6.15.1 and 6.15.2 carry submenu number 61. The caption is a literal.
            submenu.Tables[tab].Rows.Add(new object[] { 61, System.DBNull.Value, "6.15 - Tiskove sestavy FENMEREN"
                                                             , true,MenuTisk.KamDatCaru.ZADNA});
            // Id 62 is the last heading row. The CEN entries 6.16.1 to 6.16.4 carry submenu number
            // 62, while 6.17 goes back to 60. The caption is a literal.
            submenu.Tables[tab].Rows.Add(new object[] { 62, System.DBNull.Value, "6.16 - Stavba ve sdružení"
                                                             , true,MenuTisk.KamDatCaru.ZADNA});

            // This call comes after every heading row is in the table and before sestavy is built.
            // When it starts, the Level, command and Used cells of each row still hold DBNull. A
            // heading added after this line would not be in the table while this call runs, so new
            // heading rows belong in the insert block above.
            PridejLevelSubmenu();

            // Each entry lists, in order: the report type, the menu code, the caption, the node
            // types it applies to, a flag, the modules, the submenu number, and where its
            // separator line goes. A nonzero submenu number matches an Id in the table above; for
            // example, 60 places the 6.x reports under that row. Zero has no row in the table. The
            // same code and report type can appear more than once with a different module. For
            // example, "1.3" is listed for both PRO and TORLADOR, and "3.6.1" for both TORLADOR and NAB.
            // Captions that test ModulASPESpravce.TORLADOR read it only once, here.
            sestavy = new Sestava[]
	                      	{
	                      		new Sestava(TISK_TYP_SESTAVY.CAS_NE,"1.0",StringResource.GetString("strDescriptionOfNumberLists"),new TYP_UZLU[1],false,new TYP_MODULU[0],0,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.KALENDAR_PLAN_ORGANIZACE,"1.1",StringResource.GetString("strBuildingListOrderedByPhase"),new TYP_UZLU[]{TYP_UZLU.TYP_ORGANIZACE},true,new TYP_MODULU[]{TYP_MODULU.PRO},0,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.KALENDAR_PLAN_REKAPITULACE,"1.2",StringResource.GetString("strBuildingRecapitulation"),new TYP_UZLU[]{TYP_UZLU.TYP_DRUH},true,new TYP_MODULU[]{TYP_MODULU.PRO},0,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.REKAPITULACE_VYBERU,"1.3",StringResource.GetString("strGroupBudget_Option"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.PRO},0,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.DODAVATELE_A_VARIANTY,"1.4",StringResource.GetString("strBuildingSuppliers"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.PRO},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.Rekapitulace_PKV,"1.5",StringResource.GetString("strRekapitulacePKV"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_DRUH},true,new TYP_MODULU[]{TYP_MODULU.PRO},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SouhrnyRozpocetRenvevo,"1.6",StringResource.GetString("strSouhrnyRozpocetRenvevo"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.PRO},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.ChybejiciPolozky_PRO,"1.7",StringResource.GetString("strChybejiciPolozky"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.PRO},0,KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)110,"1.8",StringResource.GetString("strTypovaUrovenStavby"),new TYP_UZLU[] {TYP_UZLU.TYP_ORGANIZACE},true,new TYP_MODULU[] {TYP_MODULU.PRO},0, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)118,"1.9",StringResource.GetString("strTypovaUroven"),new TYP_UZLU[] {TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_DRUH},true,new TYP_MODULU[] {TYP_MODULU.PRO},0, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)120,"1.10",StringResource.GetString("strDetailStavby"),new TYP_UZLU[] {TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_DRUH},true,new TYP_MODULU[] {TYP_MODULU.PRO},0, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)134,"1.11"," - Rozpis akcí VELNEVIO",new TYP_UZLU[] {TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_DRUH,TYP_UZLU.TYP_ORGANIZACE},true,new TYP_MODULU[] {TYP_MODULU.PRO},0, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)143,"1.12"," - Zařazovací protokol",new TYP_UZLU[] {TYP_UZLU.TYP_DRUH},true,new TYP_MODULU[] {TYP_MODULU.PRO},0, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)135,"1.13"," - Přehled faktur z Financování silnic II. a III. třídy",new TYP_UZLU[] {TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_DRUH,TYP_UZLU.TYP_ORGANIZACE},true,new TYP_MODULU[] {TYP_MODULU.PRO},0, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)162,"1.14"," - Finanční rekapitulace stavby",new TYP_UZLU[] {TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_DRUH},true,new TYP_MODULU[] {TYP_MODULU.PRO},0, KamDatCaru.ZADNA),
                                    
                                    //TORLADOR tisky pro rozpočet
                                    new Sestava(TISK_TYP_SESTAVY.REKAPITULACE_VYBERU,"1.3",StringResource.GetString("strGroupBudget_Option"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.DODAVATELE_A_VARIANTY,"1.4",StringResource.GetString("strBuildingSuppliers"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.ZA),                                
                                

                                    //3.Položky
	                      		new Sestava(TISK_TYP_SESTAVY.SEZNAM_STAVEB,"3.1",StringResource.GetString("strListOfBuildingObjects"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.SEZNAM_SOUPISU_OBJEKTY,"3.3",StringResource.GetString("strGroupBudget_Object"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.DODAVATELE_A_VARIANTY_OBJEKTY,"3.4",StringResource.GetString("strObjectSuppliers"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.SEZNAM_SOUPISU_PRACI,"3.5.1",StringResource.GetString("strBasic"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},2,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.SEZNAM_SOUPISU_PRACI_TRIDY,"3.5.2",StringResource.GetString("strWithListOrderedByTypes"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},2,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.SOUPIS_PRACI,"3.6.1",StringResource.GetString("strListOfWorks"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},1,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.SOUPIS_PRACI_CERPANI,"3.6.2",Tools.SdileneObjekty.ModulASPESpravce.TORLADOR ? StringResource.GetString("strZmenaBehemVyst") : StringResource.GetString("strAdditionsInListOfWorks"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},1,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.SOUPIS_PRACI_POSUNY,"3.6.3",StringResource.GetString("strAdjustmentOfQuantityList"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},1,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.SEZNAM_POSUNU,"3.6.4",Tools.SdileneObjekty.ModulASPESpravce.TORLADOR ? StringResource.GetString("strSeznamZm") :StringResource.GetString("strListOfAdditions"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT,TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},1,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.SOUPIS_PRACI_KALKULACE,"3.6.5",StringResource.GetString("strListOfWorksWithCalculationBreakUp"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},1,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.KALKULACE_ZDROJU,"3.6.6",StringResource.GetString("strListOfWorksWithDescriptionOfCalculation"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},1,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.POLOZKA_A_VYSKYTY,"3.6.7",StringResource.GetString("strItemOccurrences"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},1,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.SOUPIS_PRACI_TORLADOR,"3.6.8",StringResource.GetString("strListOfWorksWithReview"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},1,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.SOUPIS_PRACI_EXCEL,"3.6.9",StringResource.GetString("strSoupisPraciExcel"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},1,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SOUPIS_PRACI_KS_EXCEL,"3.6.10","strSoupisPraciExcel",new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},1,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SOUPIS_PRACI_TORLADOR_EXCEL,"3.6.11",StringResource.GetString("strSoupisPraciTORLADORExcel"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},1,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SEZNAM_SKUTECNE_PROVEDENI,"3.6.12",StringResource.GetString("strZmenyBehemVyst"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},1,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.POLOZKA_A_VYSKYTY_VS,"3.6.13",StringResource.GetString("strVyskytyPolozekDZ"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},1,KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)109,"3.6.14",StringResource.GetString("strTypovaUroven"),new TYP_UZLU[] {TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[] {TYP_MODULU.TORLADOR},1, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)117,"3.6.15",StringResource.GetString("strTypovaUroven"),new TYP_UZLU[] {TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[] {TYP_MODULU.TORLADOR},1, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)124,"3.6.16",StringResource.GetString("strZBVdleSGR182013TORLADOR"),new TYP_UZLU[] {TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[] {TYP_MODULU.TORLADOR},1, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)131,"3.6.17",StringResource.GetString("strZBVdleSGR182015TORLADOR"),new TYP_UZLU[] {TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[] {TYP_MODULU.TORLADOR},1, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)136,"3.6.18",StringResource.GetString("strZBVdleSGR182016TORLADOR"),new TYP_UZLU[] {TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[] {TYP_MODULU.TORLADOR},1, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)154,"3.6.19",StringResource.GetString("strZBVdleSGR182016RSDv1"),new TYP_UZLU[] {TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[] {TYP_MODULU.TORLADOR},1, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)163,"3.6.20",StringResource.GetString("strZBVdleSGR182020TORLADOR"),new TYP_UZLU[] {TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[] {TYP_MODULU.TORLADOR},1, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)168,"3.6.21",StringResource.GetString("strZBVdleSGR182021TORLADOR"),new TYP_UZLU[] {TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[] {TYP_MODULU.TORLADOR},1, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)172,"3.6.22",StringResource.GetString("strZBVdleSGR182023TORLADOR"),new TYP_UZLU[] {TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[] {TYP_MODULU.TORLADOR},1, KamDatCaru.ZADNA),
	                      		
                                
                                new Sestava(TISK_TYP_SESTAVY.SUPPLIER_WORKS_SUMMARY,"3.7",StringResource.GetString("strWorkSuppliers"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.ZADNA),

	                      		new Sestava(TISK_TYP_SESTAVY.FORMULAR_5,"3.8.1",StringResource.GetString("strFormular") + " 5",new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},5,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.FORMULAR_6,"3.8.2",StringResource.GetString("strFormular") + " 6",new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},5,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.FORMULAR_7,"3.8.3",StringResource.GetString("strFormular") + " 7",new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},5,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.FORMULAR_8,"3.8.4",StringResource.GetString("strFormular") + " 8",new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},5,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.FORMULAR_9,"3.8.5",StringResource.GetString("strFormular") + " 9",new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},5,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SOUPIS_POLOZEK,"3.8.6",StringResource.GetString("strPolSoupisy"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT,TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},5,KamDatCaru.ZADNA),

	                      		new Sestava(TISK_TYP_SESTAVY.POPISKA_POLOZEK,"3.9.1",StringResource.GetString("strPopisPrací"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},6,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.VYKAZ_KONSTRUKCI_TORLADOR,"3.9.2",StringResource.GetString("strVykazKonstrukci"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},6,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.VYKAZ_KONSTRUKCI_TORLADOR_XLS,"3.9.3",StringResource.GetString("strVykazKonstrukci") + " - XLS ",new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},6,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.PREHLED_DODATKU_TELDAREL_XLS,"3.9.4",StringResource.GetString("strPrehledDodatkuTELDAREL") + " - XLS ",new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},6,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.ZOZNAM_NESUVISIACICH_MNOZSTIEV_XLS, "3.9.5", StringResource.GetString("strZoznamNEzarZmen"), new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 6, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.CHAR_POLOZIEK, "3.9.6", StringResource.GetString("strCharakterPodlaFazyStavby"), new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 6, KamDatCaru.ZADNA),  

                                new Sestava(TISK_TYP_SESTAVY.REKAPOB_MODUL,"3.10",StringResource.GetString("strRekapPOlObj"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT,TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SEZNAM_POLOZEK_V_SESTAVE,"3.11",StringResource.GetString("strSeznamPOlVar"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SOUPIS_PREDANI_ZBV_CEN,"3.12",StringResource.GetString("strKontrolaPolozekDZ"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.ZMENA_SML,"3.13.1",StringResource.GetString("strZmenaSoupisuPraci"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},4,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.PREHLED_SCHVALENYCH_ZMEN,"3.13.2",StringResource.GetString("strPrehledSchvalenychZmen"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT,TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},4,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SCHVALENI_ZMEN,"3.13.3",StringResource.GetString("strZapisProjednaniSoupPraci"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},4,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.EVIDENCNI_LIST_ZM_STAVBY,"3.13.4",StringResource.GetString("strEvidencniListZmenStavby"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},4,KamDatCaru.ZA),
                                new Sestava(TISK_TYP_SESTAVY.KRYCI_LIST, "3.13.5", " - Krycí list ZBV", new TYP_UZLU[] { TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 4, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.ZMENOVY_LIST_S100, "3.13.6", " - Změnový list § 100", new TYP_UZLU[] { TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 4, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.ZMENOVY_LIST_S222, "3.13.7", " - Změnový list § 222", new TYP_UZLU[] { TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 4, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.ZAPIS_ZMENY, "3.13.8", " - Zápis o projednání", new TYP_UZLU[] { TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 4, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.PREHLED_ZBV, "3.13.9", " - Přehled ZBV", new TYP_UZLU[] { TYP_UZLU.TYP_OBJEKT, TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 4, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.JRBU_KATEGORIE, "3.14", " - JŘBU kategorie", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 0, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SEZNAM_POLOZEK_SE_ZMEN_AKTIV, "3.15", " - Seznam položek se změněnou aktivitou", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 0, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SMLUVNI_DODATKY_S100_222, "3.16.1", " - Rekapitulace dodatků, ZBV", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 9, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SMLUVNI_DODATKY_S100_222_ZP, "3.16.2", " - Rekapitulace dodatků, ZBV včetně ZP", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 9, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SOUPIS_KATEGORII_PRACI, "3.17", " - Soupis kategorií prací", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT, TYP_UZLU.TYP_POZADAVEK }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 0, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SCHDRAKTIVITCEFbyEO, "3.18", " - Schválení přiřazených aktivit CEF", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 0, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.KONTROLA_SKUPIN_ZBV, "3.19", " - Kontrola skupin ZBV", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 0, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.KONTROLA_KLICE, "3.20", " - Kontrola XC4/XDC", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 0, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.KONTROLA_c2zatr, "3.21", " - Způsob zatřídění změn SŽ", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_FAZE }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 0, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.ZBV_DOZA_XLS, "3.22", " - Seznam položek založených v ZBV – XLS", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.TORLADOR }, 0, KamDatCaru.ZADNA),
                                    //4.Kalkulace
	                      		new Sestava(TISK_TYP_SESTAVY.VZOREC_KALKULACE_ORGANIZACE,"4.1",StringResource.GetString("strBuildingCalculationFormula"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT,TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.PRED),
	                      		new Sestava(TISK_TYP_SESTAVY.REKAPITULACE_ORGANIZACE_CF,"4.2",StringResource.GetString("strBuildingRecapitulationOrderedByCF"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT,TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.LIMITY,"4.3.1",StringResource.GetString("strLimits"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},3,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.LIMITY_DODAVATELE,"4.3.2",StringResource.GetString("strLimitsOrderedBySuppliers"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},false,new TYP_MODULU[]{TYP_MODULU.TORLADOR},3,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.LIMITY_OBJEKTY,"4.3.3",StringResource.GetString("strRequirementsOrderedByObjects"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},3,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.LIMITY_POZADAVKY,"4.3.4",StringResource.GetString("strLimitsByReguirements"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},3,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.REKAPITULACE_NAKLADOVYCH_OBJEKTU,"4.4",StringResource.GetString("strCostObjectRecapitulation"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.KALKULACNI_ROZPAD,"4.5",StringResource.GetString("strKalkulacniRozpad"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT,TYP_UZLU.TYP_POZADAVEK,TYP_UZLU.TYP_NODA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.VYROBNI_KALKULACE, "4.6", StringResource.GetString("strVyrobniKalkulace"), new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT,TYP_UZLU.TYP_POZADAVEK,TYP_UZLU.TYP_NODA},true, new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.ZADNA),

                                //8.Harmonogram
                                new Sestava(TISK_TYP_SESTAVY.HARMONOGRAM,"8.1",StringResource.GetString("strHGMdoEMF"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.PRED),
                                new Sestava(TISK_TYP_SESTAVY.DIAGRAM_CASOVEHO_PLANU,"8.2",StringResource.GetString("strKalendPlanStavby"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.ZADNA),

                                //9.Terminovane kalkulace
                                new Sestava(TISK_TYP_SESTAVY.TERMINOVANE_KALKULACE,"9.1",StringResource.GetString("strCalculationBreakUpDependentUponTime"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.PRED),
                                new Sestava(TISK_TYP_SESTAVY.PERIODICKE_LIMITY,"9.2",StringResource.GetString("strLimitsPerPeriod"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.TORLADOR},0,KamDatCaru.ZADNA),
                                    //5.1 Opis kalkulace
                                new Sestava(TISK_TYP_SESTAVY.OPIS_KALKULACE_NAK, "5.1", StringResource.GetString("strOpisKalkulace"), new TYP_UZLU[] { TYP_UZLU.TYP_NAKLADOVY_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.PRO }, 0, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.OPIS_HMOT_NAK, "5.2", StringResource.GetString("strOpisHmot"), new TYP_UZLU[] { TYP_UZLU.TYP_NAKLADOVY_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.PRO }, 0, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.OPIS_MEZD_NAK, "5.3", StringResource.GetString("strOpisMezd"), new TYP_UZLU[] { TYP_UZLU.TYP_NAKLADOVY_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.PRO }, 0, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.OPIS_STROJU_NAK, "5.4", StringResource.GetString("strOpisStroju"), new TYP_UZLU[] { TYP_UZLU.TYP_NAKLADOVY_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.PRO }, 0, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.OPIS_OSTATNI_NAK, "5.5", StringResource.GetString("strOstatni"), new TYP_UZLU[] { TYP_UZLU.TYP_NAKLADOVY_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.PRO }, 0, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.OPIS_TRIDNIKU_NAK, "5.6", StringResource.GetString("strOpisTridniku"), new TYP_UZLU[] { TYP_UZLU.TYP_NAKLADOVY_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.PRO }, 0, KamDatCaru.ZADNA),

                                //Soupis praci - nabidka
	                      		new Sestava(TISK_TYP_SESTAVY.SOUPIS_PRACI_NAB,"3.6.1",StringResource.GetString("strListOfWorks"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.NAB},50,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.SOUPIS_PRACI_CERPANI_NAB,"3.6.2",Tools.SdileneObjekty.ModulASPESpravce.TORLADOR ? StringResource.GetString("strZmenaBehemVyst") : StringResource.GetString("strAdditionsInListOfWorks"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.NAB},50,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.SOUPIS_PRACI_POSUNY_NAB,"3.6.3",StringResource.GetString("strAdjustmentOfQuantityList"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.NAB},50,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.SEZNAM_POSUNU_NAB,"3.6.4",Tools.SdileneObjekty.ModulASPESpravce.TORLADOR ? StringResource.GetString("strSeznamZm") :StringResource.GetString("strListOfAdditions"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT,TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.NAB},50,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SEZNAM_SKUTECNE_PROVEDENI, "3.6.12", StringResource.GetString("strZmenyBehemVyst"), new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 50, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)124, "3.6.16", StringResource.GetString("strZBVdleSGR182013TORLADOR"), new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 50, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)131, "3.6.17", StringResource.GetString("strZBVdleSGR182015TORLADOR"), new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 50, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)136, "3.6.18", StringResource.GetString("strZBVdleSGR182016TORLADOR"), new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 50, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)154, "3.6.19", StringResource.GetString("strZBVdleSGR182016RSDv1"), new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 50, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)163, "3.6.20", StringResource.GetString("strZBVdleSGR182020TORLADOR"), new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 50, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)168, "3.6.21", StringResource.GetString("strZBVdleSGR182021TORLADOR"), new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 50, KamDatCaru.ZADNA),
                                new Sestava((AspeServer.Interface.TISK_TYP_SESTAVY)172, "3.6.22", StringResource.GetString("strZBVdleSGR182023TORLADOR"), new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 50, KamDatCaru.ZADNA),

                                new Sestava(TISK_TYP_SESTAVY.PREHLED_DODATKU_TELDAREL_XLS,"3.9.4",StringResource.GetString("strPrehledDodatkuTELDAREL") + " - XLS ",new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.NAB},50,KamDatCaru.PRED),
                                new Sestava(TISK_TYP_SESTAVY.ZOZNAM_NESUVISIACICH_MNOZSTIEV_XLS, "3.9.5", StringResource.GetString("strZoznamNEzarZmen"), new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 50, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.REKAPOB_MODUL,"3.10",StringResource.GetString("strRekapPOlObj"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT,TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.NAB},50,KamDatCaru.PRED),
                                new Sestava(TISK_TYP_SESTAVY.ZMENA_SML,"3.13.1",StringResource.GetString("strZmenaSoupisuPraci"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.NAB},4,KamDatCaru.PRED),
                                new Sestava(TISK_TYP_SESTAVY.PREHLED_SCHVALENYCH_ZMEN,"3.13.2",StringResource.GetString("strPrehledSchvalenychZmen"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT,TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.NAB},4,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SCHVALENI_ZMEN,"3.13.3",StringResource.GetString("strZapisProjednaniSoupPraci"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.NAB},4,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.EVIDENCNI_LIST_ZM_STAVBY,"3.13.4",StringResource.GetString("strEvidencniListZmenStavby"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.NAB},4,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.KRYCI_LIST, "3.13.5", " - Krycí list ZBV", new TYP_UZLU[] { TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 4, KamDatCaru.PRED),
                                new Sestava(TISK_TYP_SESTAVY.ZMENOVY_LIST_S100, "3.13.6", " - Změnový list §100", new TYP_UZLU[] { TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 4, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.ZMENOVY_LIST_S222, "3.13.7", " - Změnový list §222", new TYP_UZLU[] { TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 4, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.ZAPIS_ZMENY, "3.13.8", " - Zápis o projednání", new TYP_UZLU[] { TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 4, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.PREHLED_ZBV, "3.13.9", " - Přehled ZBV", new TYP_UZLU[] { TYP_UZLU.TYP_OBJEKT, TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 4, KamDatCaru.ZADNA),   
                                new Sestava(TISK_TYP_SESTAVY.JRBU_KATEGORIE, "3.14", " - JŘBU kategorie", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 50, KamDatCaru.PRED),
                                new Sestava(TISK_TYP_SESTAVY.SMLUVNI_DODATKY_S100_222, "3.16.1", " - Rekapitulace dodatků, ZBV", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 9, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SMLUVNI_DODATKY_S100_222_ZP, "3.16.2", " - Rekapitulace dodatků, ZBV včetně ZP", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 9, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SOUPIS_KATEGORII_PRACI, "3.17", " - Soupis kategorií prací", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT, TYP_UZLU.TYP_POZADAVEK }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 50, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.SCHDRAKTIVITCEFbyEO, "3.18", " - Schválení přiřazených aktivit CEF", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 50, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.KONTROLA_SKUPIN_ZBV, "3.19", " - Kontrola skupin ZBV", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 50, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.KONTROLA_KLICE, "3.20", " - Kontrola XC4/XDC", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 0, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.KONTROLA_c2zatr, "3.21", " - Způsob zatřídění změn SŽ", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_FAZE }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 0, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.ZBV_DOZA_XLS, "3.22", " - Seznam položek založených v ZBV – XLS", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 0, KamDatCaru.ZADNA),

                                //Závěrečné ZBV
                                new Sestava(TISK_TYP_SESTAVY.ZAVERE_ZBV_sum, "3.23.1", " - Závěrečné vyčištění stavby - rekapitulace po objektech", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 51, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.ZAVERE_ZBV_pol, "3.23.2", " - Závěrečné vyčištění stavby - po položkách", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.NAB }, 51, KamDatCaru.ZADNA),


                                //6.Čerpání stavby
                                new Sestava(TISK_TYP_SESTAVY.CERPANI_STAVBY,"6.1",StringResource.GetString("strMonthMakingUseOfMeans"),new TYP_UZLU[]{TYP_UZLU.TYP_KOMPLET,TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.CEN},60,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.REKAPITULACE_CERPANI,"6.2",StringResource.GetString("strRecapitulationOfMakingUseOfMeans"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.CEN},60,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.HISTORIE_CERPANI,"6.3",StringResource.GetString("strHistoryOfMakingUseOfMeans"),new TYP_UZLU[]{TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.CEN},60,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.CERP_PER_MODUL,"6.4",StringResource.GetString("strRekapitulacePrecerpani"),new TYP_UZLU[]{TYP_UZLU.TYP_KOMPLET,TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.CEN},60,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.REKAPITULACE_ZA_SELDARO,"6.5",StringResource.GetString("SELDARORecapitulation"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.CEN},60,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.REKAPITULACE_POZASTAVEK,"6.6",StringResource.GetString("strRekapPozast"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.CEN},60,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.VALOR,"6.7",StringResource.GetString("strValor"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA,TYP_UZLU.ValorizacniZP,TYP_UZLU.Nedefinovano},true,new TYP_MODULU[]{TYP_MODULU.CEN},60,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.REKAP_STAV_P_OBJ,"6.8",StringResource.GetString("strRekapitulaceStavbyPoObjektech"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.CEN},60,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.VYKAZ_VYMER,"6.9",StringResource.GetString("strVykazVymer"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT,TYP_UZLU.TYP_KOMPLET},true,new TYP_MODULU[]{TYP_MODULU.CEN},60,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.VYPORADANI_PROZ_CENY,"6.10",StringResource.GetString("strVyporadaniProzCeny"),new TYP_UZLU[]{TYP_UZLU.TYP_KOMPLET,TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.CEN},60,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.CERPANI_STAVBY_POLOZKY_TELDAREL, "6.11", StringResource.GetString("strRecapitulationOfMakingUseOfMeansTELDAREL"), new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.CEN },60,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.HISTORIE_CERPANI_XLS, "6.12", StringResource.GetString("strHistorieCerpaniXLS"), new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.CEN },60,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.CERPANI_NO, "6.13", StringResource.GetString("strRekapitulaceNO"), new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.CEN },60,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.CTRL_SPATNE_CERPANI, "6.14", " - Kontrola položek - zpochybněná množství", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.CEN },60,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.ZAKLEVIDENCE_REKAPITULACE,"6.15.1"," - Soupis zjišťovacích protokolů",new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.CEN},61,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.ZAKLEVIDENCE_REKAPITULACE_REKAP,"6.15.2"," - Rekapitulace zjišťovacích protokolů",new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.CEN},61,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.MESICNI_CERPANI_STAVBY_P, "6.16.1", " - Měsíční čerpání", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT, TYP_UZLU.TYP_KOMPLET }, false, new TYP_MODULU[] { TYP_MODULU.CEN },62,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.REKAPITULACE_PO_OBJEKTECH, "6.16.2", " - Rekapitulace po objektech", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT, TYP_UZLU.TYP_KOMPLET }, true, new TYP_MODULU[] { TYP_MODULU.CEN },62,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.CERP_PER_MODUL_PO_POLOZKACH, "6.16.3", " - Rekapitulace stavby ve sdružení po položkách", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.CEN },62,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.MESICNI_ROZDELENI_CLENSKYCH, "6.16.4", " - Rekapitulace rozdělených členských množství XLS", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_OBJEKT }, true, new TYP_MODULU[] { TYP_MODULU.CEN },62,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.VYROBNI_KALKULACE_ZA_OBDOBI,"6.17",StringResource.GetString("strVyrKalkZaObdobi"),
                                            new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT,TYP_UZLU.TYP_KOMPLET,TYP_UZLU.TYP_POZADAVEK,TYP_UZLU.TYP_NODA},true,new TYP_MODULU[]{TYP_MODULU.CEN},60,KamDatCaru.ZADNA),

                               //7.Fakturace
	                      		new Sestava(TISK_TYP_SESTAVY.DROB_FAKTUROVANI,"7.1",StringResource.GetString("strPrintingOfInvoices"),new TYP_UZLU[]{TYP_UZLU.TYP_PLATBA},true,new TYP_MODULU[]{TYP_MODULU.CEN},70,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.FAZOVE_FAKTUROVANI,"7.2",StringResource.GetString("strPriningOfPhareInvoices"),new TYP_UZLU[]{TYP_UZLU.TYP_PLATBA},true,new TYP_MODULU[]{TYP_MODULU.CEN},70,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.FAKTUROVANI_PRO_POD_DOD,"7.3",StringResource.GetString("strSubSupplies"),new TYP_UZLU[]{TYP_UZLU.TYP_PLATBA,TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.CEN},70,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.REKAPITULACE_FAKTUROVANI,"7.4",StringResource.GetString("strRecapitulation"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.CEN},70,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.LIMITY_DODAVATELE,"7.5",StringResource.GetString("strQuarterlyValorisation"),new TYP_UZLU[]{TYP_UZLU.TYP_PLATBA},false,new TYP_MODULU[]{TYP_MODULU.CEN},70,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.FAKTURA_SELDARO, "7.6.1", StringResource.GetString("SELDAROInvoice"), new TYP_UZLU[] { TYP_UZLU.TYP_PLATBA }, true, new TYP_MODULU[] { TYP_MODULU.CEN },71,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.FAKTURA_SELDARO_FONDY, "7.6.2", StringResource.GetString("strFakturaSELDAROFondy"), new TYP_UZLU[] { TYP_UZLU.TYP_PLATBA }, true, new TYP_MODULU[] { TYP_MODULU.CEN },71,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.FAKTURA_SELDARO_HIST, "7.6.3", " - Faktura SŽ - soupis čerpání", new TYP_UZLU[] { TYP_UZLU.TYP_PLATBA }, true, new TYP_MODULU[] { TYP_MODULU.CEN },71,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.FAKTURA_TORLADOR,"7.7",StringResource.GetString("strFakturaTORLADOR"),new TYP_UZLU[]{TYP_UZLU.TYP_PLATBA},true,new TYP_MODULU[]{TYP_MODULU.CEN},70,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.FAKTURA_TELDAREL, "7.8", StringResource.GetString("str_FakturaTELDAREL"), new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_PLATBA },true, new TYP_MODULU[] { TYP_MODULU.CEN }, 70, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.FAKTURA_DSD, "7.9.1", " - Faktura - sdružení", new TYP_UZLU[] { TYP_UZLU.TYP_PLATBA }, true, new TYP_MODULU[] { TYP_MODULU.CEN }, 72, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.FAKTURA_DSD_ZA, "7.9.2", " - Zálohová faktura - sdružení", new TYP_UZLU[] { TYP_UZLU.TYP_PLATBA }, true, new TYP_MODULU[] { TYP_MODULU.CEN }, 72, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.FAKTURA_DSD_DD, "7.9.3", " - Daňový doklad - sdružení", new TYP_UZLU[] { TYP_UZLU.TYP_PLATBA }, true, new TYP_MODULU[] { TYP_MODULU.CEN }, 72, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.FAKTURA_DSD_REKAP, "7.9.4", " - Rekapitulace společných faktur", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA }, true, new TYP_MODULU[] { TYP_MODULU.CEN }, 72, KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.KONTROLA_TORLADOR_FAKTUR,"7.10",StringResource.GetString("strKontrolaFaTORLADOR"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.CEN},70,KamDatCaru.PRED),
                                new Sestava(TISK_TYP_SESTAVY.ZDROJE_TORLADOR_FAKTUR,"7.11",StringResource.GetString("strRozpisZdrojuFaTORLADOR"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.CEN},70,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.PROHLASENI_O_SHODE_TORLADOR_CDS,"7.12",StringResource.GetString("strProhlaseniOShodeTORLADOR_CDS"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.CEN},70,KamDatCaru.ZADNA),
                                
                                //10 Controlling
                                new Sestava(TISK_TYP_SESTAVY.CONTROLLING_STAVBA,"10.1",StringResource.GetString("strControllingZaStavbu"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.KON},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.CONTROLLING_PO_OBJEKTECH,"10.2",StringResource.GetString("strControllingPoObjektech"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.KON},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.CONTROLLING_REKAPITULACE_KARET,"10.3",StringResource.GetString("strControllingRekapitulaceKorekci"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.KON},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.CONTROLLING_VYHODNOCENI_STAVEB,"10.4",StringResource.GetString("strVyhodnoceniStaveb"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.KON},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.CONTROLLING_STRUKTURA_NAKLADU,"10.5",StringResource.GetString("strCTRLStrukturaNakladu"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.KON},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.CONTROLLING_VYVOJ_NAKLADU,"10.6",StringResource.GetString("strCTRLVyvojNakladu"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT},true,new TYP_MODULU[]{TYP_MODULU.KON},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.CONTROLLING_VYVOJ_MARZE,"10.7",StringResource.GetString("strCTRLVyvojMarze"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA,TYP_UZLU.TYP_OBJEKT} , true,new TYP_MODULU[]{TYP_MODULU.KON},0,KamDatCaru.ZADNA),

                                //11.DZ
                                new Sestava(TISK_TYP_SESTAVY.DZ_VY_PRAC_AKTIV,"2.1",StringResource.GetString("strVpSouhrn"),new TYP_UZLU[]{TYP_UZLU.TYP_ORGANIZACE},true,new TYP_MODULU[]{TYP_MODULU.KON},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.DZ_VY_PRAC_EKVIVALENCE,"2.2",StringResource.GetString("strVpSouhrn2"),new TYP_UZLU[]{TYP_UZLU.TYP_ORGANIZACE},true,new TYP_MODULU[]{TYP_MODULU.KON},0,KamDatCaru.ZADNA),
                            
                                //12.Porovnání
	                      		new Sestava(TISK_TYP_SESTAVY.POR_REKAPITULACE,"12.1",StringResource.GetString("strRekapitulace"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.POR},0,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.POR_REKAPITULACE_OBJEKTU,"12.2",StringResource.GetString("strDodPoObjektech"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.POR},0,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.POR_VARIANTY_DODAVATELU,"12.3",StringResource.GetString("strVariantyDodavatelu"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.POR},0,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.POR_ROZDIL_CEN_POLOZEK,"12.4",StringResource.GetString("strRozdilnePolozky"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.POR},0,KamDatCaru.ZADNA),
	                      		new Sestava(TISK_TYP_SESTAVY.POR_CHYBEJICI_POLOZKY,"12.5",StringResource.GetString("strChybejiciPolozky"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.POR},0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.POR_POSUZENI_CEN,"12.6",StringResource.GetString("strPosouzeniCeny"),new TYP_UZLU[]{TYP_UZLU.TYP_SESTAVA},true,new TYP_MODULU[]{TYP_MODULU.POR},0,KamDatCaru.ZADNA),

                                //13.KP
                                new Sestava(TISK_TYP_SESTAVY.KP_OB_NA, "9.1", " - Plán nákladů v období", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_SKUPINA_UTVARU_KP }, true, new TYP_MODULU[] { TYP_MODULU.KP },0,KamDatCaru.ZADNA),
                                new Sestava(TISK_TYP_SESTAVY.KP_PREHLED_PRIRAZENYCH_POLOZEK, "9.4", " - Zatřídění položek k činnostem", new TYP_UZLU[] { TYP_UZLU.TYP_SESTAVA, TYP_UZLU.TYP_SKUPINA_UTVARU_KP }, true, new TYP_MODULU[] { TYP_MODULU.KP },0,KamDatCaru.ZADNA),
	                      	};

        }//static MenuTisk

    }
}
