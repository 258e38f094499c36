using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using AspeServer;
using AspeSdilene;
using AspeServer.Interface;
using Aldemex.Dms.Shared;
using NLog;

/// <summary>
///     V tomto souboru by mely byt umisteny tridy pro editaci ciselniku
/// </summary>
namespace AspeServer.Jadro {
    #region modulCiselnikIsprofond

    /// <summary>
    /// Řídí ručně zadávané položky modulu Editace číselníků.
    /// Základní algoritmy ovládání modulu v souboru Ovladani_modulu_v_1_1.doc.
    /// </summary>
    public class modulCiselnikIsprofond : modulCiselnik, ImodulCiselnik
    {
        private const MODULY _modul = MODULY.CISELNIK_ISPROFOND;

        /// <summary>
        /// Konstruktor pro třídu modulCiselnikIsprofond.
        /// </summary>
        public modulCiselnikIsprofond () : base (_modul)
        {
            _NazevTabulky = "c_isprofond";

        }//konstruktor

    }//class




    #endregion modulCiselnikIsprofond

    #region modulCiselnikJKSO

    /// <summary>
    /// Řídí ručně zadávané položky modulu Editace číselníků.
    /// Základní algoritmy ovládání modulu v souboru Ovladani_modulu_v_1_1.doc.
    /// </summary>
    public class modulCiselnikJKSO : modulCiselnik, ImodulCiselnik
    {
        private const MODULY _modul = MODULY.CISELNIK_JKSO;

        /// <summary>
        /// Konstruktor pro třídu modulCiselnikJKSO.
        /// </summary>
        public modulCiselnikJKSO () : base (_modul)
        {
            _NazevTabulky = "c_jkso";
            _UzPrava = new string [] {"CIS_JKSO", "CIS_JKSO_del", "CIS_JKSO_new", "CIS_JKSO_edit"};
        }//konstruktor

    }//class




    #endregion modulCiselnikJKSO

    #region modulCiselnikKategDod

    /// <summary>
    /// Řídí ručně zadávané položky modulu Editace číselníků.
    /// Základní algoritmy ovládání modulu v souboru Ovladani_modulu_v_1_1.doc.
    /// </summary>
    public class modulCiselnikKategDod : modulCiselnik, ImodulCiselnik
    {
        private const MODULY _modul = MODULY.CISELNIK_KATEG_DOD;

        /// <summary>
        /// Konstruktor pro třídu modulCiselnikKategDod.
        /// </summary>
        public modulCiselnikKategDod() : base(_modul)
        {
            _NazevTabulky = "c_kateg_dod";
            _UzPrava = new string[] { "CIS_KategDod", "CIS_KategDod_del", "CIS_KategDod_new", "CIS_KategDod_edit" };
        }//konstruktor

    }//class




    #endregion modulCiselnikKategDod

    #region modulCiselnikKategorie

    /// <summary>
    /// Řídí ručně zadávané položky modulu Editace číselníků.
    /// Základní algoritmy ovládání modulu v souboru Ovladani_modulu_v_1_1.doc.
    /// </summary>
    public class modulCiselnikKategorie : modulCiselnik, ImodulCiselnik
    {
        private const MODULY _modul = MODULY.CISELNIK_KATEGORIE;

        /// <summary>
        /// Konstruktor pro třídu modulCiselnikKategorie.
        /// </summary>
        public modulCiselnikKategorie () : base (_modul)
        {
            _NazevTabulky = "c_kategorie";
            _UzPrava = new string [] {"CIS_KATEG", "CIS_KATEG_del", "CIS_KATEG_new", "CIS_KATEG_edit"};

        }//konstruktor

        /// <summary>
        /// Smazání kategorie
        /// </summary>
        /// <param name="_kod">Kod kategorie.</param>
        /// <param name="_razitko">Razitko.</param>
        public override void SmazVetu (int _kod, Byte[] _razitko)
        {
            // The whole category is deleted by the procedure. The stamp is not used.
            SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams ("usp_SmazKategoriiKomplete");
            sp [0].Value = _kod;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru ("usp_SmazKategoriiKomplete", sp);
        }

    }//class




    #endregion modulCiselnikKategorie

    #region modulCiselnikKontOsoby

    /// <summary>
    /// Řídí ručně zadávané položky modulu Editace číselníků.
    /// Základní algoritmy ovládání modulu v souboru Ovladani_modulu_v_1_1.doc.
    /// </summary>
    public class modulCiselnikKontOsoby : modulCiselnik, ImodulCiselnik
    {
        private const MODULY _modul = MODULY.CISELNIK_KONTAKTNI_OSOBY;

        /// <summary>
        /// Konstruktor pro třídu modulCiselnikKontOsoby.
        /// </summary>
        public modulCiselnikKontOsoby () : base (_modul)
        {
            _NazevTabulky = "c_kont_osoby";
            _UzPrava = new string [] {"CIS_PARTNERI", "CIS_PARTNERI_del", "CIS_PARTNERI_new", "CIS_PARTNERI_edit"};

        }//konstruktor

    }//class




    #endregion modulCiselnikKontOsoby

    #region modulCiselnikKriteria

    /// <summary>
    /// Řídí ručně zadávané položky modulu Editace číselníků.
    /// Základní algoritmy ovládání modulu v souboru Ovladani_modulu_v_1_1.doc.
    /// </summary>
    public class modulCiselnikKriteria : modulCiselnik, ImodulCiselnik
    {
        private const MODULY _modul = MODULY.CISELNIK_KRITERIUM;

        /// <summary>
        /// Konstruktor pro třídu modulCiselnikKriteria.
        /// </summary>
        public modulCiselnikKriteria () : base (_modul)
        {
            _NazevTabulky = "c_kriteria";

        }//konstruktor

    }//class




    #endregion modulCiselnikKriteria

    #region modulCiselnikKurzy

    /// <summary>
    /// Řídí ručně zadávané položky modulu Editace číselníků.
    /// Základní algoritmy ovládání modulu v souboru Ovladani_modulu_v_1_1.doc.
    /// </summary>
    public class modulCiselnikKurzy : modulCiselnik, ImodulCiselnik
    {
        private const MODULY _modul = MODULY.CISELNIK_KURSY;

        /// <summary>
        /// Konstruktor pro třídu modulCiselnikKurzy.
        /// </summary>
        public modulCiselnikKurzy () : base (_modul)
        {
            _NazevTabulky = "c_kurzy";
            _UzPrava = new string [] {"CIS_MENY", "CIS_MENY_del", "CIS_MENY_new", "CIS_MENY_edit"};

        }//konstruktor





        public override DataSet VytvorDefaultniVetu ()
        {
            DataSet data = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu (_NazevTabulky);
            // A new exchange rate is dated with the current server time.
            data.Tables [0].Rows [0] ["datum"] = DateTime.Now;
            return data;
        }//VytvorDefaultniVetu

    }//class




    #endregion modulCiselnikKurzy

    #region modulCiselnikKVPKV

    /// <summary>
    /// Řídí ručně zadávané položky modulu Editace číselníků.
    /// Základní algoritmy ovládání modulu v souboru Ovladani_modulu_v_1_1.doc.
    /// </summary>
    public class modulCiselnikKVPKV : modulCiselnik, ImodulCiselnik
    {
        private const MODULY _modul = MODULY.CISELNIK_KVPKV;

        /// <summary>
        /// Konstruktor pro třídu modulCiselnikKVPKV.
        /// </summary>
        public modulCiselnikKVPKV () : base (_modul)
        {
            _NazevTabulky = "c_kv_pkv";

        }//konstruktor

    }//class




    #endregion modulCiselnikKVPKV

    #region modulCiselnikKVSeznam

    /// <summary>
    /// Řídí ručně zadávané položky modulu Editace číselníků.
    /// Základní algoritmy ovládání modulu v souboru Ovladani_modulu_v_1_1.doc.
    /// </summary>
    public class modulCiselnikKVSeznam : modulCiselnik, ImodulCiselnik, ImodulCiselnikKVSeznam
    {
        private const MODULY _modul = MODULY.CISELNIK_KVSEZNAM;

        /// <summary>
        /// Konstruktor pro třídu modulCiselnikKVSeznam.
        /// </summary>
        public modulCiselnikKVSeznam () : base (_modul)
        {
            _NazevTabulky = "c_kv_seznam";
            _UzPrava = new string [] {"CIS_KV", "CIS_KV_del", "CIS_KV_new", "CIS_KV_edit"};

        }//konstruktor




        public override void UpdateVety (DataSet ds_hodnoty)
        {
            // The default-template procedure below runs only after the transaction has committed.
            // It runs outside that transaction.
            bool Done = false;
            //jen serveru souvisejici sloupce
            foreach (DataTable tw in ds_hodnoty.Tables)
            {
                JenSouvisejiciSloupce (tw);
            }//foreach

            // An empty or null code is replaced by a placeholder, so the list record always has a
            // code.
            if (ds_hodnoty.Tables["c_kv_seznam"].Rows[0]["znacka"] == DBNull.Value
                || Equals(ds_hodnoty.Tables["c_kv_seznam"].Rows[0]["znacka"], string.Empty))
            {
                ds_hodnoty.Tables["c_kv_seznam"].Rows[0]["znacka"] = "[neurčeno]";
            }

            try
            {
                // A long command timeout is set because saving a whole formula list, with all its
                // rows and coefficients, can run long. The finally block puts the timeout back.
                modulAspeServer.modulAspeSpravce.TimeOutNastav(600);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                DataSet ds_default = new DataSet();
                // Only a modified header is saved here. Tables are added to ds_default so the data
                // layer can tell which table to write.
                DataTable tb_default = ds_hodnoty.Tables["c_kv_seznam"].GetChanges(DataRowState.Modified);
                if (tb_default != null)
                {
                    ds_default.Tables.Add(tb_default);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_default, false);
                }

                // Rows and coefficients are saved with NovaTransakce false, so they join the
                // transaction opened above and are rolled back together with the header.
                Uloz_c_kv_(ds_hodnoty, false);

                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                Done = true;
            }//try
            catch (AspeException)
            {
                //v případě chyby check-constraint nechává rozpracované transakce selhat - proto toto...
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
            }//catch
            finally
            {
                modulAspeServer.modulAspeSpravce.TimeOutReset();
            }

            // If the saved record is marked as a template, the procedure is asked to make it the
            // default for its kind.
            if (Done
                && Equals(ds_hodnoty.Tables["c_kv_seznam"].Rows[0]["sablona"], true))
            {
                SqlParameter[] param_wait = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_NastavKVZeSeznamuJakoDefault");
                param_wait[0].Value = ds_hodnoty.Tables["c_kv_seznam"].Rows[0]["kod"];
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_NastavKVZeSeznamuJakoDefault", param_wait);

            }//if

        }//UpdateVety





        /// <summary>
        /// Uloží editovaná data do databáze.
        /// </summary>
        /// <param name="ds_hodnoty">Dataset s editovanými daty.</param>
        /// <param name="NovaTransakce">Příznak, jestli se má založit nová transakce.</param>
        /// <returns>False, pokud se vyskytla chyba.</returns>
        private bool Uloz_c_kv_ (DataSet ds_hodnoty, bool NovaTransakce)
        {
            DataTable tb, d_tb;
            DataTable tb_pkv = ds_hodnoty.Tables["c_kv_pkv"];
            DataTable tb_koef = ds_hodnoty.Tables["c_kv_koef"];

            // Coefficients are deleted before rows, because each coefficient belongs to a row
            // through k_pkv.
            DataSet ds_delete = new DataSet();
            // Nejdříve dělám Delete - jinak je problém např. se stejnými znackami u vzorců v sete pro Delete a Add.

            //DELETE koficenty
            d_tb = tb_koef.GetChanges(DataRowState.Deleted);
            // GetChanges on deleted rows returns rows whose current values cannot be read;
            // RejectChanges restores them so the copy carries the key and stamp the delete needs.
            if (d_tb != null)
            {
                d_tb.RejectChanges();
                ds_delete.Tables.Add(d_tb.Copy());
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds_delete, NovaTransakce);
                
            }//if

            //DELETE PKV
            ds_delete = new DataSet();
            d_tb = tb_pkv.GetChanges(DataRowState.Deleted);
            if (d_tb != null)
            {
                d_tb.RejectChanges();
                ds_delete.Tables.Add(d_tb.Copy());
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds_delete, NovaTransakce);
            }//if

            //UPDATE PKV
            DataSet ds_update = new DataSet(); 
            tb = tb_pkv.GetChanges(DataRowState.Modified);
            if (tb != null)
            {
                ds_update.Tables.Add(tb.Copy());
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_update, NovaTransakce);
            }//if

            //ADD PKV - mozna generovani ciselne rady - pomoci ReplaceNewNegativeWithReal dojde k oprave ciselne rady
            DataSet ds_add = new DataSet();
            // New rows must be inserted before new coefficients, so the coefficients can point at
            // rows that already exist.
            tb = tb_pkv.GetChanges(DataRowState.Added);
            if (tb != null)
            {
                ds_add.Tables.Add(tb.Copy());
                int[][] kody_vet_new = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_add, NovaTransakce);
                // The database hands out real keys for the new rows. The negative temporary keys
                // held in memory are swapped for them, and the same is done for any k_predch that
                // points at them.
                ReplaceNewNegativeWithReal(tb_pkv, kody_vet_new [0]);
            }//if

            //UPDATE koef
            ds_update = new DataSet();
            tb = tb_koef.GetChanges(DataRowState.Modified);
            if (tb != null)
            {
                ds_update.Tables.Add(tb.Copy());
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_update, NovaTransakce);
            }//if

            //ADD koef
            ds_add = new DataSet ();
            // Only coefficients that have both a code and a value are inserted. Incomplete new
            // lines are dropped here rather than rejected.
            tb = tb_koef.GetChanges(DataRowState.Added);
            if (tb != null)
            {
                DataTable tb_add = tb.Copy();
                if (tb_add.Rows.Count > 0)
                {
                    // The loop runs backwards so that calling Delete, and then AcceptChanges, does
                    // not shift the indexes of rows still to be visited.
                    for (int i = tb_add.Rows.Count - 1; i >= 0; i--)
                    {
                        DataRow row = tb_add.Rows[i];
                        if (row["znacka"] == DBNull.Value || object.Equals(row["znacka"], "") || row["koef"] == DBNull.Value)
                        {
                            row.Delete();
                        }
                    }
                    tb_add.AcceptChanges();

                    ds_add.Tables.Add(tb_add);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu (ds_add, NovaTransakce);
                }
            }//if

            // Every path returns true. Failures reach the caller as exceptions from the data
            // layer.
            return true;

        }//Uloz



        /// <summary>
        /// Maps each temporary negative "kod" of an added row to the real key at the same position
        /// in newOne. This works only if newOne is in the same order as the added rows returned by
        /// the view. For example, added rows -1 and -2 with newOne {57, 58} give -1→57 and -2→58,
        /// and a row whose k_predch is -1 then gets 57.
        /// </summary>
        private void ReplaceNewNegativeWithReal(DataTable dt, int[] newOne)
        {
            SortedList negToReal = new SortedList();

            int index = 0;

            //Add the new indexes values for rows that we know the negative and the real value.
            DataView dtview = new DataView(dt);
            dtview.RowStateFilter = DataViewRowState.Added;
            foreach (DataRowView dr in dtview)
            {
                DataRow row = dr.Row;
                int negValue = (int)row["kod"];
                if (negValue < 0)
                {
                    // SortedList.Add throws if the same negative key turns up twice, so each
                    // temporary key must be unique within the table.
                    negToReal.Add((int)negValue, (int)newOne[index]);
                }
                // The key is replaced even when it was not negative. That keeps index in step with
                // newOne.
                row["kod"] = newOne[index];
                index++;
            }

            //Correct the values for k_predch in DB.
            index = 0;
            // Once "kod" has been assigned on the first pass, the rows still show as Added, so the
            // view returns the same rows again.
            foreach (DataRowView dr in dtview)
            {
                DataRow row = dr.Row;
                if (row["k_predch"] != DBNull.Value && (int)row["k_predch"] < 0)
                {
                    int negValue = (int)row["k_predch"];
                    // negToReal returns null for an unknown negative key. The generated statement
                    // would then leave the value empty.
                    string strSQL = string.Format("UPDATE {0} SET k_predch={1} from {0} where kod ='{2}'", dt.TableName, negToReal[negValue], row["kod"]);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(strSQL, dt.TableName);
                    row["k_predch"] = negToReal[negValue];
                }
            }

            // Existing rows that were edited to point at a new row still hold the negative key and
            // need the same correction.
            dtview.RowStateFilter = DataViewRowState.ModifiedCurrent;
            //Correct the values for the edited k_predch in DB
            foreach (DataRowView dr in dtview)
            {
                DataRow row = dr.Row;
                if (row["k_predch"] != DBNull.Value && (int)row["k_predch"] < 0)
                {
                    int negValue = (int)row["k_predch"];
                    string strSQL = string.Format("UPDATE {0} SET k_predch={1} from {0} where kod ='{2}'", dt.TableName, negToReal[negValue], row["kod"]);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(strSQL, dt.TableName);
                    row["k_predch"] = negToReal[negValue];
                }
            }
        }






        /// <summary>
        /// Metoda plní číselník KV ve strukturované podobě, kdy je
        /// umožněno "rozvrstvit" fyzickou podobu dat reálnému číselníku.
        /// </summary>
        /// <param name="ds">Dataset s načtenými daty.</param>
        public void DoplnDataSet(ref DataSet ds)
        {
            //Připojí typu pkv
            DataTable tb = ds.Tables["c_kv_pkv"];
            TableExtender.PridejOdpovidajiSloupecTabulky2(tb, "k_typ_pkv", "c_kv_typy", "znacka", typeof(string));
            TableExtender.PridejOdpovidajiSloupecTabulky2(tb, "k_typ_pkv", "c_kv_typy", "nazev", typeof(string));
            //tato pridana verze pouze dohledava a zobrazuje nazev, ktery nemusi byt nahodou dostatecny pro rozeznani
            // mezi typy - proto je nutne primo v c_kv_pkv ulozit i typ, kvuli pozdejsimu zobrazeni v zobrazovaci
            // metode pro vsechny typy, proto je nutno si jej ted dotahnout z tohoto typu
            TableExtender.PridejOdpovidajiSloupecTabulky2(tb, "k_typ_pkv", "c_kv_typy", "typ_pkv", typeof(byte));
            //stejn jako pro typ je nutno si dotahnout i ikonu, protoze na jejim zaklade se v kod_ui narveduje predbezna podminka
            //ktera delala pitomosti pri prechodu KV, kdy na posledni radce pkv se snazila vybirat uz take dcerina KV -
            //do dcerin KV lze vstoupit pouze z posledni radky pkv maticoveho
            TableExtender.PridejOdpovidajiSloupecTabulky2(tb, "k_typ_pkv", "c_kv_typy", "k_ikona", typeof(int));
        }//DoplnDataSet


        
        /// <summary>
        /// Uprava metody VratVetu na zaklade prepracovane tabulky c_kv_typ pro radu cc_kv v komprimovane
        /// podobe jako relace do jednotlivych tabulek radku ("Matice") KV => c_kv_pkv a jednotlivych vzorcu
        /// v radku => c_kv_koef.
        /// </summary>
        /// <param name="kod_vety">Kod vzorce.</param>
        /// <returns></returns>
        public override DataSet VratVetu (int kod_vety)
        {
            SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratUdajeKVZeSeznamu");
            sp[0].Value = kod_vety;
            DataSet ds_out = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratUdajeKVZeSeznamu", sp);
            // The procedure returns the header, rows and coefficients in this order. The relations
            // depend on the order, and AcceptChanges makes the loaded data count as unchanged, so
            // only later edits are saved.
            ds_out.Tables[0].TableName = "c_kv_seznam";
            ds_out.Tables[1].TableName = "c_kv_pkv";
            ds_out.Tables[2].TableName = "c_kv_koef";
            ds_out.Relations.Add(ds_out.Tables[0].Columns["kod"], ds_out.Tables[1].Columns["k_kv"]);
            ds_out.Relations.Add(ds_out.Tables[1].Columns["kod"], ds_out.Tables[2].Columns["k_pkv"]);
            ds_out.AcceptChanges();

            return ds_out;
        }//VratVetu



        /// <summary>
        /// Není implementováno, musí být pouze z důvodu implementace interfacu.
        /// </summary>
        /// <param name="ds_hodnoty">Dataset.</param>
        /// <returns>-1</returns>
        public override int VytvorKopiiAktualniVety (DataSet ds_hodnoty)
        {
            return -1;
        }


        /// <summary>
        /// Vytvoří kopii aktuálně načtené současné věty.
        /// </summary>
        /// <param name="kod_vety">Kód věty.</param>
        /// <returns>Nové id.</returns>
        public int VytvorKopiiAktualniVety (int kod_vety)
        {
            SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KopieKV2");
            sp[0].Value = kod_vety;
            sp[1].Value = null;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_KopieKV2", sp);

            //zde je navratova hodnota - id nove vytvoreneho zaznamu
            return sp[1].Value == DBNull.Value ? -1 : (int)sp[1].Value;
        }


        /// <summary>
        /// A new list is created by copying the template of the given kind. Without a template, an
        /// exception is thrown instead of an empty record being built.
        /// </summary>
        public int VytvorDefaultniVetu (int typ_kv)
        {
            int id;
            string where = string.Format("typ_kv = {0} and sablona = {1}", typ_kv, 1);
            object row_kod = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", _NazevTabulky, where);
            if (row_kod != null && row_kod != DBNull.Value)
            {
                id = (int)row_kod;
                return VytvorKopiiAktualniVety (id);
            }//if
            else
            {
                throw new AspeException(ErrorID.zmena_configu, StringResource.LoadStringCLI("strMissingDefaultRecord"));
            }//else
        }//VytvorDefaultniVetu




        public override void SmazVety(ArrayList al)
        {
            OverUzivatele();

            DataSet ds_smaz = new DataSet();
            DataTable tb_smaz = ds_smaz.Tables.Add(_NazevTabulky);
            tb_smaz.Columns.Add("kod", typeof (Int32));
            tb_smaz.Columns.Add("razitko", typeof (Byte[]));

            foreach (int _kod in al)
            {
                // The row is never added to tb_smaz. Only SmazVetu does any deleting.
                tb_smaz.NewRow()["kod"] = _kod;

                object _razitko = VratRazitko_TAB(_kod);
                // Codes that have no stamp are skipped without any error.
                if (_razitko != null)
                    try
                    {
                        SmazVetu(_kod, (Byte[])_razitko);
                    }
                    catch (AspeException)
                    {
                        throw;
                    }//catch
                    catch (Exception)
                    {
                        throw;
                    }//catch
            }
        }//SmazVety




        public void SmazVetuEx(int _kod, ArrayList al_typukv_znacka)
        {
            // An empty stamp is passed here, so removal does not depend on the record's stamp.
            SmazVetu(_kod, new byte[] { }); // prazdne razitko je akceptovano pro jakekoliv vzorce - tady je tedy position independent

            foreach (string znacka_typu in al_typukv_znacka)
            {
                // Quotes are doubled so that codes containing an apostrophe still produce valid
                // SQL.
                string cmdText = string.Format ("delete from c_kv_typy where znacka = '{0}'", (znacka_typu ?? string.Empty).Replace ("'", "''"));
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu (cmdText);
            }//foreach
        }//SmazVetuEx

        
        /// <summary>
        /// Nejdříve smaže detail s hodnotami a potom smaže master. To kvůli závislosti tabulek.
        /// </summary>
        /// <param name="_kod">Kód, který chceme smazat.</param>
        /// <param name="_razitko">Razítko.</param>
        public override void SmazVetu(int _kod, byte[] _razitko)
        {
            OverUzivatele();
            // The deletion is refused while the record is a template, while it is used in a
            // structure or in an order variant, or while it is set as one of the two defaults in
            // g_param.
            if (Equals(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("sablona", "c_kv_seznam", "kod = " + _kod), true))
            {
                throw new AspeException(ErrorID.zmena_configu, StringResource.LoadStringCLI("strVzorPreVzorce"), 0);
            }//if

            if (modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "d_str_dz", string.Format("k_kv = {0}", _kod)) != null)
            {
                throw new AspeException(ErrorID.zmena_configu, StringResource.LoadStringCLI("strNelzeZmazatKV"), 0);
            }//if

            if (modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "r_zakazky_var", string.Format("k_kv = {0}", _kod)) != null)
            {
                throw new AspeException(ErrorID.zmena_configu, StringResource.LoadStringCLI("strNelzeZmazatKVZ"), 0);
            }//if


            if (Equals((modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu ("k_kv_nerozvinuty", "g_param")), _kod))
            {
                throw new AspeException(ErrorID.zmena_configu, StringResource.LoadStringCLI("strDefaultniVzorec"));
            }//if


            if (Equals((modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu ("k_kv_rozvinuty", "g_param")), _kod))
            {
                throw new AspeException(ErrorID.zmena_configu, StringResource.LoadStringCLI("strDefaultniVzorec"));
            }//if


            SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SmazKVVzorecPriprava");
            sp[0].Value = _kod;
            // The tables are named from detail to master, so the delete removes dependent rows
            // before the rows they refer to.
            DataSet ds_out = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SmazKVVzorecPriprava", sp);
            ds_out.Tables[0].TableName = "d_kv_koef";
            ds_out.Tables[1].TableName = "d_kv_vzorce";
            ds_out.Tables[2].TableName = "c_kv_koef";
            ds_out.Tables[3].TableName = "c_kv_pkv";
            ds_out.Tables[4].TableName = "c_kv_seznam";
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds_out, true);
        }//SmazVetu

        public DataSet VratDatasetVyskytyKV (int k_kv)
        {
            // nascitej DS s vysledkem procedury
            SqlParameter[] spParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams ("usp_VyskytyKV");
            // nastaveni parametru
            spParams[0].Value = k_kv;
            // DataSet s vysledky PROCEDURY
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData ("usp_VyskytyKV", spParams);
        }

        /// <summary>
        /// The code and name are copied from kod_puv onto kod_novy, with quotes doubled. kod_puv
        /// must exist, or Rows[0] throws.
        /// </summary>
        public void AktualizujZnackaNazev(int kod_puv, int kod_novy)
        {
            // nacti puvodni value
            DataSet dsTemp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka, nazev FROM c_kv_seznam where kod = " + kod_puv);
            // aktualizuj nové data
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("update c_kv_seznam set znacka = '{0}', nazev = '{1}' where kod = {2}",
                Convert.ToString(dsTemp.Tables[0].Rows[0]["znacka"]).Replace("'", "''"),
                Convert.ToString(dsTemp.Tables[0].Rows[0]["nazev"]).Replace("'", "''"),
                kod_novy), "c_kv_seznam");

        }//AktualizujZnackaNazev


    }//class




    #endregion modulCiselnikKVSeznam

    #region modulCiselnikKVTypy

    /// <summary>
    /// Řídí ručně zadávané položky modulu Editace číselníků.
    /// Základní algoritmy ovládání modulu v souboru Ovladani_modulu_v_1_1.doc.
    /// </summary>
    public class modulCiselnikKVTypy : modulCiselnik, ImodulCiselnik
    {
        private const MODULY _modul = MODULY.CISELNIK_KVTYPY;

        /// <summary>
        /// Konstruktor pro třídu modulCiselnikKVTypy.
        /// </summary>
        public modulCiselnikKVTypy () : base (_modul)
        {
            _NazevTabulky = "c_kv_typy";
            _UzPrava = new string [] {"CIS_KV", "CIS_KV_del", "CIS_KV_new", "CIS_KV_edit"};
        }//konstruktor




        /// <summary>
        /// Deleting through a dataset does nothing for this table.
        /// </summary>
        public override void SmazVety (DataSet ds_vety)
        {
            
        }




        /// <summary>
        /// Types are never physically deleted. Setting "pouzivat" to false only hides them, which
        /// keeps references from formula rows valid.
        /// </summary>
        public override void SmazVety (ArrayList al)
        {
            OverUzivatele ();

            DataSet ds_smaz = new DataSet ();
            DataTable tb_smaz = ds_smaz.Tables.Add (_NazevTabulky);
            tb_smaz.Columns.Add ("kod", typeof (Int32));
            tb_smaz.Columns.Add ("razitko", typeof (Byte[]));
            // sloupec "pouzivat" se nastavi na False a tim se zaznam v tabulce oznaci jako smazany
            tb_smaz.Columns.Add ("pouzivat", typeof (Boolean));

            foreach (int _kod in al)
            {
                DataRow r = tb_smaz.NewRow ();
                r["kod"] = _kod;

                object _razitko = VratRazitko_TAB (_kod);
                if (_razitko != null)
                {
                    r["razitko"] = _razitko;
                    r["pouzivat"] = false;
                    tb_smaz.Rows.Add (r);
                }//if

            }//foreach


            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety (ds_smaz);
        }//SmazVety




        public override DataSet VytvorDefaultniVetu ()
        {
            DataSet d = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu (_NazevTabulky);
            DataRow dr = d.Tables [0].Rows [0];
            dr ["pouzivat"] = true;
            // A new type starts as active, with icon 1 and an empty code.
            dr ["k_ikona"] = 1;
            dr ["znacka"] = "";
            return d;
        }//VytvorDefaultniVetu




        public override void UpdateVety (DataSet ds_hodnoty)
        {
            // The old code is read before the base save overwrites it. It is wrapped in brackets
            // because that is the form in which formula rows refer to a type.
            string typkv_znacka_original_with_symbols = ("[" + modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("znacka", "c_kv_typy", "kod=" + ds_hodnoty.Tables[0].Rows[0]["kod"]).ToString().Trim() + "]");
            string typkv_znacka_new_with_symbols = ("[" + ds_hodnoty.Tables[0].Rows[0]["znacka"].ToString().Trim() + "]");
            int typkv_kod = Convert.ToInt32(ds_hodnoty.Tables[0].Rows[0]["kod"].ToString().Trim());

            base.UpdateVety(ds_hodnoty);

            // When the code has changed, the procedure rewrites the bracketed references in the
            // formula rows so they keep pointing at this type.
            if (typkv_znacka_original_with_symbols != typkv_znacka_new_with_symbols)
            {
                //provede modifikaci c_kv_pkv.znacky
                SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_Aktualizuj_ZnackyVeVzorcichKV");
                sp[0].Value = typkv_kod;
                sp[1].Value = typkv_znacka_original_with_symbols;
                sp[2].Value = typkv_znacka_new_with_symbols;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru ("dbo.usp_Aktualizuj_ZnackyVeVzorcichKV", sp);
            }//if
           
        }//UpdateVety




    }//class




    #endregion modulCiselnikKVTypy
    #region modulCiselnikKZP

    /// <summary>
    /// Řídí ručně zadávané položky modulu Editace číselníků.
    /// Základní algoritmy ovládání modulu v souboru Ovladani_modulu_v_1_1.doc.
    /// </summary>
    public class modulCiselnikKZP : modulCiselnik, ImodulCiselnik
    {
        private const MODULY _modul = MODULY.CISELNIK_KZP;

        /// <summary>
        /// Konstruktor pro třídu modulCiselnikKZP.
        /// </summary>
        public modulCiselnikKZP () : base (_modul)
        {
            _NazevTabulky = "c_kzp";
            _UzPrava = new string [] {"CIS_KZP", "CIS_KZP_del", "CIS_KZP_new", "CIS_KZP_edit"};
        }//konstruktor

    }//class
    

    #endregion modulCiselnikKZP
    #region modulCiselnikMeny

    /// <summary>
    /// Řídí ručně zadávané položky modulu Editace číselníků.
    /// Základní algoritmy ovládání modulu v souboru Ovladani_modulu_v_1_1.doc.
    /// </summary>
    public class modulCiselnikMeny : modulCiselnik, ImodulCiselnik
    {
        private const MODULY _modul = MODULY.CISELNIK_MENY;

        /// <summary>
        /// Konstruktor pro třídu modulCiselnikMeny.
        /// </summary>
        public modulCiselnikMeny () : base (_modul)
        {
            _NazevTabulky = "c_meny";
            _UzPrava = new string [] {"CIS_MENY", "CIS_MENY_del", "CIS_MENY_new", "CIS_MENY_edit"};

        }//konstruktor

    }//class
    

    #endregion modulCiselnikMeny
}//ns
