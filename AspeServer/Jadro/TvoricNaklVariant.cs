/*
 * Turns selected rows of a DataSet into new variants of an order: a copy of the source variant's
 * tree is made and then pruned down to one cost object. For each row with vybrano set, a stored
 * procedure creates the copy and the copy is renamed. Then items not linked to the cost object are
 * removed, followed by parts left without items, their tree nodes, and stages left without
 * successors. Finally the new variant's v_nakl_objekty rows are deleted. State, Percent and Done
 * change along the way, so progress can be polled while VytvorNakladovuVar runs.
 */
using System;
using System.Data;
using System.Collections;
using AspeServer.Interface;
using AspeSdilene.Enums;

using System.Windows.Forms;

using System.Runtime.Remoting.Lifetime;



using AspeSdilene;
using AspeServer.Interface.SharedDTO;
using AspeShared;
using System.Data.SqlClient;
namespace AspeServer.Jadro
{
    public class TvoricNaklVariant : RemotingObject, ITvoricNaklVariant
    {
        private bool _done;
        private String _state;
        private byte _percent;

        public String State
        {
            get { return _state; }
        }

        public byte Percent
        {
            get { return _percent; }
        }

        public bool Done
        {
            get { return _done; }
        }

        /// <summary>
        /// Each selected row must supply kod, znacka, nazev, znacka_var and nazev_var, and
        /// var.Parent must be an IZakazka or the cast throws before any work. With no selected rows
        /// the loop is skipped, so the divisions by the selected count never run with zero.
        /// </summary>
        public void VytvorNakladovuVar(DataSet dsNaklVar, IVarianta var)
        {
            _done = false;
            _percent = 0;
            _state = "";
            int k_r_strom_invar = var.KodRStrom, k_r_zakazky = ((IZakazka)(var.Parent)).KodVety;

            try
            {
                foreach (DataRow dr1 in dsNaklVar.Tables[0].Select("vybrano = true"))
                {
                    // Progress per variant is split 5, 20, 25, 20, 25 and 5 across the steps and
                    // divided by the selected count using integer division. With two variants this
                    // first step adds 2.
                    _percent += Convert.ToByte((5 / dsNaklVar.Tables[0].Select("vybrano = true").Length));
                    _state = (StringResource.LoadStringCLI("strVarianta") + " " + dr1["znacka"].ToString() + " - " + dr1["nazev"].ToString() + " -> " + StringResource.LoadStringCLI("strZakladani"));

                    //2
                    int k_r_zakazky_var = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("declare @in_znacka1 varbinary(100)  set @in_znacka1  = CONVERT ( varbinary( 1 )  ,103 ) + convert( varbinary(2), len('" + dr1["znacka"].ToString().Replace("'", "''") + "')) + cast( '" + dr1["nazev"].ToString().Replace("'", "''") + "' as varbinary)  declare @p9 int  set @p9=-10  exec usp_VytvorDocasneTabulkyStruktur @akce=1,@in_znacka=@in_znacka1,@tabulky=0x6700076F626A656B74790008726F7A706F637479000C6A616B6F5F6E616269646B75,@co= " + k_r_strom_invar.ToString() + ",@typ_co=0,@kam= " + k_r_zakazky.ToString() + ",@typ_kam=1,@dalsi_param=NULL,@KNZ=@p9 output,@id_davky=NULL,@vybr_obj=NULL  select @p9 ").Tables[0].Rows[0][0]);

                    // k_r_zakazky_var is the code returned through the procedure's @KNZ output,
                    // with the source tree node passed as @co and the order as @kam. Its row is
                    // reloaded here so it can be renamed from znacka_var and nazev_var and written
                    // back.
                    DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_zakazky_var where kod = " + k_r_zakazky_var.ToString());
                    ds.Tables[0].Rows[0]["znacka"] = dr1["znacka_var"].ToString();
                    ds.Tables[0].Rows[0]["nazev"] = dr1["nazev_var"].ToString();
                    ds.Tables[0].TableName = "r_zakazky_var";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, true);

                    //5_Odstraneni PR neobslouzenych v SN
                    _percent += Convert.ToByte((20 / dsNaklVar.Tables[0].Select("vybrano = true").Length));
                    _state = (StringResource.LoadStringCLI("strVarianta") + " " + dr1["znacka"].ToString() + " - " + dr1["nazev"].ToString() + " -> " + StringResource.LoadStringCLI("strVytvareniPR"));

                    // The selected cost object's znacka and nazev identify its counterpart among
                    // the new variant's cost objects. Quotes are doubled so the values stay inside
                    // their SQL literals.
                    DataRow drPom = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select znacka, nazev from v_nakl_objekty where kod = " + Convert.ToInt32(dr1["kod"]).ToString()).Tables[0].Rows[0];
                    // Root tree node of the new variant: the node with k_typ_uzlu 11 whose k_vety
                    // is the new r_zakazky_var row.
                    int k_r_strom = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod from r_strom where k_typ_uzlu = 11 and  k_vety = " + k_r_zakazky_var.ToString()).Tables[0].Rows[0][0]);
                    object k_r_nakl_objekty_new = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("select kod from v_nakl_objekty where k_varianta = " + k_r_zakazky_var.ToString() + " and znacka = '" + drPom["znacka"].ToString().Replace("'", "''") + "' and nazev = '" + drPom["nazev"].ToString().Replace("'", "''") + "'", "v_nakl_objekty");
                    // Selects items under the new tree that the counterpart cost object does not
                    // list in v_polozky_no; these codes are then removed through var's
                    // SmazPrvkyVSeznamu.
                    string strPom = "select p.kod from r_polozky p inner join dbo.uf_Nasledniky( " + k_r_strom + ",15) n on p.kod = n.k_vety where p.kod not in (select k_polozka from v_polozky_no where k_no = " + k_r_nakl_objekty_new.ToString() + ")";
                    DataRow[] datarows = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strPom).Tables[0].Select();
                    ArrayList pole = new ArrayList(datarows.Length);
                    foreach (DataRow drw in datarows)
                        pole.Add(drw["kod"]);
                    var.SmazPrvkyVSeznamu(pole, TYP_UZLU.POLOZKA);

                    _percent += Convert.ToByte((25 / dsNaklVar.Tables[0].Select("vybrano = true").Length));
                    _state = (StringResource.LoadStringCLI("strVarianta") + " " + dr1["znacka"].ToString() + " - " + dr1["nazev"].ToString() + " -> " +StringResource.LoadStringCLI("strVytvareniSD"));

                    // Parts are deleted while their tree nodes still exist, because this query and
                    // the r_strom delete both find them through uf_Nasledniky. A part survives
                    // only if its node is the predecessor of a level-15 successor, and the r_strom
                    // delete then removes the nodes of the parts that are gone.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("delete from r_stav_dily where kod in " +
                        "(select distinct p.kod from r_stav_dily p inner join dbo.uf_Nasledniky(" + k_r_strom.ToString() + ",14) n on p.kod = n.k_vety " +
                        "where n.kod not in (select k_predch from dbo.uf_Nasledniky(" + k_r_strom.ToString() + ",15)))", "r_stav_dily");
                    //r_stav_dily, rstrom
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("delete from r_strom where kod in " +
                        "(select kod from dbo.uf_Nasledniky(" + k_r_strom.ToString() + ",14)) and kod not in " +
                        "(select distinct n.kod from r_stav_dily p inner join dbo.uf_Nasledniky(" + k_r_strom.ToString() + ",14) n on p.kod = n.k_vety " +
                        "inner join dbo.uf_Nasledniky(" + k_r_strom.ToString() + ",15) s on n.kod = s.k_predch)", "r_strom");

                    _percent += Convert.ToByte((20 / dsNaklVar.Tables[0].Select("vybrano = true").Length));
                    _state = (StringResource.LoadStringCLI("strVarianta") + " " + dr1["znacka"].ToString() + " - " + dr1["nazev"].ToString() + " -> " + StringResource.LoadStringCLI("strVytvareniObj"));

                    // Stages under the new tree, each with its tree node and predecessor codes,
                    // which VratEtapu needs to reach the stage.
                    DataRow[] drs = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select p.kod, n.kod as k_r_strom, n.k_predch from r_etapy_var p " +
                        "inner join dbo.uf_Nasledniky(" + k_r_strom.ToString() + ",12) n on p.kod = n.k_vety ").Tables[0].Select();
                    int poc = drs.Length;
                    foreach (DataRow dr2 in drs)
                    {
                        // A stage whose node has no level-14 successors left after the pruning
                        // above is deleted. Any failure is swallowed so the remaining stages are
                        // still processed.
                        if (modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from dbo.uf_Nasledniky(" + dr2["k_r_strom"] + ", 14)").Tables[0].Rows.Count == 0)//sestava nenalezena
                        {
                            try
                            {
                                var.VratEtapu((int)dr2["k_r_strom"], (int)dr2["k_predch"]).SmazPrvek();
                            }
                            catch { }
                        }
                        // This share of 25 is split across stages and then across variants. With
                        // four stages and one variant each stage adds 6, giving 24; with no stages
                        // the body never runs.
                        _percent += Convert.ToByte((25 / poc / dsNaklVar.Tables[0].Select("vybrano = true").Length));
                    }
                    // The variant's cost-object rows are removed only after they were used to
                    // choose which items to keep.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("delete from v_nakl_objekty where k_varianta = " + k_r_zakazky_var.ToString(), "v_nak_objekty");
                    _percent += Convert.ToByte(5 / dsNaklVar.Tables[0].Select("vybrano = true").Length);
                }
            }
            finally
            {
                // Done is set even when a step throws; the exception still propagates and State
                // keeps the last step reached.
                _done = true;
            }
        }
    }
}
