/*
 * Handles deletion of protocols and their items, creation of a placeholder item node, protocol
 * approval and several tree-walking helpers for the StromCerpani tree. Each operation reads the
 * node selected in treeView1 and its NODEDATA tag, and checks write rights and TELDAREL roles
 * before touching data. It then works through _ImodulAspe objects and updates the cached tables
 * dtCacheZjistovaciProtokoly and dtCachePolozkyRozpoctu to match. Afterwards it reloads the
 * affected branch by collapsing it, clearing boolNacteno and expanding it again. The flags
 * _boolBlokujSynchroGrid and MazuPolozkuBezSelect are raised for the length of a deletion and
 * lowered at its end; PrepnoutZobrazeniStromu reads MazuPolozkuBezSelect.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeClient.modulAspe;
using AspeClient.Tools;
using AspeClient.modulAspe.Komponenty;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.MR;
using AspeSdilene.Enums;
 



namespace AspeClient.modulRealizace.Controls
{
    public partial class StromCerpani : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
	{        
		#region atributy

        /// <summary>
        /// Exposes the BylaZmenaZobrazeniPR field. When that field is true, PrepnoutZobrazeniStromu
        /// rebuilds the branch no matter how MazuPolozkuBezSelect is set.
        /// </summary>
        public bool _BylaZmenaZobrazeniPR
        {
            get { return BylaZmenaZobrazeniPR; }
            set { BylaZmenaZobrazeniPR = value; }
        }

        #endregion
        
        #region MenuEvent

        /// <summary>
        /// Deletes the selected protocol, or every protocol code selected in the grid when the
        /// dialog asks for bulk deletion. Protocols are checked one at a time: a protocol that has
        /// k_vyr_fak or k_ZP_sdruzeni set is reported and skipped, and the loop goes on with the
        /// next one. Deleted protocols are then removed from the caches and the tree branch is
        /// reloaded.
        /// </summary>
        protected virtual void OnEventSmazatProtokol(object sender, EventArgs e)
        {
			if (!GlobalObj.PravoZapisu)
			{
				MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

            TreeNode tn = treeView1.SelectedNode;
            TreeNode tnParent = tn.Parent;

            NODEDATA p = tn.Tag as NODEDATA;

            // In TELDAREL mode an approved protocol (teldarel_schvaleno true) may only be deleted by a user
            // whose role includes REAL_SCHVAL_ZP_del in the configured "rezim". If the
            // administrator module does not implement ISecurity, this role check is skipped.
            if (SdileneObjekty.ModulASPESpravce.TELDAREL)
            {
                // The lookup uses Rows.Find, which only works when dtCacheZjistovaciProtokoly has
                // a primary key, here the protocol kod. A DBNull teldarel_schvaleno counts as not
                // approved.
                DataRow rowProtokol = dtCacheZjistovaciProtokoly.Rows.Find(p.kod);
                if (rowProtokol != null && rowProtokol["teldarel_schvaleno"] != DBNull.Value && (bool)rowProtokol["teldarel_schvaleno"])
                {
                    ISecurity zabezpeceni = SdileneObjekty.ModulASPESpravce as ISecurity;
                    if (zabezpeceni != null && !zabezpeceni.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_del", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNoPremissionDeleteZP"),
                        StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }
            }

			// Smažeme uzel 
             
			IZjistovaciProtokol zp = _ImodulAspe.OtevriZjistovaciProtokol(p.kod);
            // These are the codes selected in the grid. They are used only when the dialog returns
            // smazatMnoho; otherwise the list is replaced by the single selected protocol.
            System.Collections.ArrayList arrSelected = _hlavni.xGrid1.vyberVratOznacene();
            // The column that holds the marks depends on the node type: Q3_znacka for a Zjistak
            // node, z_zjist_prot_znacka for any other node.
            System.Collections.ArrayList arrSelZnacky = _hlavni.xGrid1.vyberVratOznaceneZnacky(p.TypDatUzlu == TYP_UZLU.Zjistak ? "Q3_znacka" : "z_zjist_prot_znacka");


            // Copies the marks from the ArrayList into a string array for the Mazani dialog. When
            // the grid returns null, znacky stays null.
            int i = 0;
            string[] znacky = null;
            if (arrSelZnacky != null)
            {
                znacky = new string[arrSelZnacky.Count];
                foreach (string v in arrSelZnacky.ToArray())
                {
                    znacky[i] = v;
                    i++;
                }
            }




            // The dialog is told whether the details tab is the one currently shown.
            bool osetritcPravy = _hlavni.TabControlHlavni.SelectedTab == _hlavni.tabPageVpravo_Udaje;

            AspeClient.SdileneCtrls.Mazani smazani = new AspeClient.SdileneCtrls.Mazani(StringResource.VratString("strDeclaratoryProtocol") + zp.VratPopisUzlu(), znacky,
                arrSelected != null && arrSelected.Count > 0, osetritcPravy);

			DialogResult dr = smazani.ShowDialog();
			if (dr != DialogResult.OK) return;

            // Held true through the whole deletion and tree reload. Each refresh branch below
            // clears it again.
            _boolBlokujSynchroGrid = true;

            DataSet dsPolozkyZpKePremazani = null;
            // In single mode the loop below runs exactly once, on the selected node's code.
            if (!smazani.smazatMnoho)
            {
                arrSelected = new System.Collections.ArrayList(1);
                arrSelected.Add(p.kod);

            }

            for (int k = 0; k < arrSelected.Count; k++)
            {
                // Each protocol is opened again here, so the lock checks read that protocol and
                // not the one opened for the dialog caption.
                int kodNaProverku = (int)arrSelected[k];

                try
                {
                    // otestujeme že na ZP není provedená Vazba na fakturu, pokud ano odhlásíme hlášku na obrazovku 
                    zp = _ImodulAspe.OtevriZjistovaciProtokol(kodNaProverku);
                    object objZam = zp.VratVlastnost("k_vyr_fak");

                    if (objZam != DBNull.Value && objZam != null)
                    {
                        //šlo o tvrdou zámku na tomhle uzlu
                        string zprava = string.Format(StringResource.VratString("strDelLock"), zp.VratPopisUzlu());
                        // Adds the "continues with next" note to every protocol except the last.
                        // Example: with 3 selected, k=0 and k=1 get the note and k=2 does not.
                        if (arrSelected.Count > 1 && !((k + 1) == arrSelected.Count))
                            zprava = zprava + "\n" + StringResource.VratString("strDelLockNext");
                        MessageBox.Show(this, zprava, StringResource.GetString("strError1"),
                                                              MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }

                    objZam = zp.VratVlastnost("k_ZP_sdruzeni");
                    if (objZam != DBNull.Value && objZam != null)
                    {
                        //šlo o tvrdou zámku na tomhle uzlu
                        string zprava = string.Format(string.Format(StringResource.VratString("strDelLockSpol"), zp.VratPopisUzlu()));
                        if (arrSelected.Count > 1 && !((k + 1) == arrSelected.Count))
                            zprava = zprava + "\n" + StringResource.VratString("strDelLockNext");
                        MessageBox.Show(this, zprava, StringResource.GetString("strError1"),
                                                              MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }




                    // The z_obj_valor rows are removed only for protocols whose k_etapa is DBNull,
                    // before the protocol itself is deleted.
                    objZam = zp.VratVlastnost("k_etapa");
                    if (objZam == DBNull.Value)
                    {
                        _var.ProvedPrikazVracejiciData("delete from z_obj_valor where k_zjist_protokol = " + kodNaProverku);
                    }

                    // The item codes are read before SmazPrvek, while the rows still exist. The
                    // variable is overwritten on each pass, so after the loop it holds the items
                    // of the last protocol that reached this point.
                    dsPolozkyZpKePremazani = _ImodulAspe.VratVlastnostiZTabulky("z_polozky", new string[] { "k_polozka" }, string.Format("k_zjist_protokol = {0}", kodNaProverku));

                    ((IPrvek)zp).SmazPrvek();

                }
                catch (AspeSdilene.AspeException ex)
                {
                        MessageBox.Show(StringResource.VratString("strDeletionOfDeclaratoryProtocolFailed"), StringResource.GetString("strASPE"));
                        throw ex;   
                }

                // Nakonec provedeme update TreeView
                DataRow[] rows = dtCacheZjistovaciProtokoly.Select("kod = " + kodNaProverku);

                // A protocol that is not in the cache skips the cache cleanup for itself only.
                if (rows.Length == 0) continue;

                DataRow row = rows[0];
                if (row != null)
                {
                    row.Delete();
                    // AcceptChanges makes the deletion final, so the row drops out of later Select
                    // and Find calls.
                    dtCacheZjistovaciProtokoly.AcceptChanges();
                }

                //dohledáme na dtCachePolozkyRozpoctu z_polozky, které byly propojeny s mazaným ZP
                DataRow[] rowsPolozkyZP = dtCachePolozkyRozpoctu.Select(string.Format("k_zjist_protokol = {0} and  JePolZP=1",kodNaProverku));
                // Budget rows that were linked to the deleted protocol lose the link: JePolZP
                // becomes false and kod_polozkyZP becomes -1, which other code reads as no link.
                if (rowsPolozkyZP.Length>0)
                    foreach (DataRow rcpzp in rowsPolozkyZP)
                    {
                        int kodPZP = (int)rcpzp["kod_polozkyZP"];
                        rcpzp["JePolZP"] = false;
                        rcpzp["kod_polozkyZP"] = -1;
                    }

            } //for (int k = 0; k < arrSelected.Count; k++)


            // This bulk path runs only for a Zjistak node, in bulk mode, with the c1CmdMenu
            // command checked. It selects the parent first and then reloads, one by one, the
            // parent branch of every deleted code that can still be found in the tree.
            if (((NODEDATA)tn.Tag).TypDatUzlu == TYP_UZLU.Zjistak && smazani.smazatMnoho && ((C1.Win.C1Command.C1Command)_hlavni.c1CmdMenu).Checked)
            {
                // hromadně mažeme - u ZP
                //protoze smazat za sebou nezvlada strom tak vybiram predka a re expandujeme vetev
                // IDGrid je kod zjistovaku

                treeView1.SelectedNode = tnParent;

                //obnovuji vyssi uzel
                for (int i2 = 0; i2 < arrSelected.Count; i2++)
                {
                    int kZPprom = (int)arrSelected[i2];
                    TreeNode najdiUzelPodleKOdu = NAjdi_UzelPodleKOdu(kZPprom, TYP_UZLU.Zjistak);
                    if (najdiUzelPodleKOdu == null) continue;
                    TreeNode tnZjistak = najdiUzelPodleKOdu.Parent;
                    // Only a branch that was expanded is reloaded. Clearing boolNacteno before
                    // Expand makes the node load its children again.
                    bool expanded = tnZjistak.IsExpanded;
                    tnZjistak.Collapse();
                    if (expanded)
                    {
                        (tnZjistak.Tag as NODEDATA).boolNacteno = false;
                        tnZjistak.Expand();
                        _boolBlokujSynchroGrid = false;
                    }
                }
                _boolBlokujSynchroGrid = false;
            }
            else
            {
                // In single mode the parent of the selected node is reloaded in the same way.
                TreeNode tnZjistak = tn.Parent;
                treeView1.SelectedNode = tnParent;
                // poslední mazaný objekt zp
                tnZjistak.Collapse();
                (tnZjistak.Tag as NODEDATA).boolNacteno = false;
                tnZjistak.Expand();
                _boolBlokujSynchroGrid = false;
            }



            // Reloads the detail of every budget row that was an item of the deleted protocol.
            // Each reload first resets nactenoDetailne, then runs for the row that matches the
            // protocol and for every cache row with the same kod.
            if (dsPolozkyZpKePremazani != null && dsPolozkyZpKePremazani.Tables.Count>0)
            {
                DataRow rcpzpPoloz=null;
                int kodPoloz;
                foreach (DataRow rpk in dsPolozkyZpKePremazani.Tables[0].Rows)
                {
                    kodPoloz = (int)rpk["k_polozka"];
                    try
                    {
                        rcpzpPoloz=dtCachePolozkyRozpoctu.Select(string.Format("kod = {0} and k_zjist_protokol = {1}", kodPoloz,p.kod)) [0];
                    }
                    catch { rcpzpPoloz = null; }
                    if (rcpzpPoloz== null)
                        continue;
                    rcpzpPoloz["nactenoDetailne"] = false;
                    NactiDetail(kodPoloz, TYP_UZLU.ZaznamyRozpoctu, rcpzpPoloz);
                    DataRow[] row = dtCachePolozkyRozpoctu.Select(string.Format("kod = {0}", kodPoloz));
                    for (int iRow = 0; iRow < row.Length; iRow++)
                    {
                        NactiDetail((int)row[iRow]["kod"], TYP_UZLU.ZaznamyRozpoctu, row[iRow]);
                    }
                }
                
            }


            // Refreshes the user controls and, when the first tab is shown, the synchro data.
            RefreshAktual(); // a znovu refreshne vsechny user controly
            if (_hlavni.TabControlHlavni.SelectedIndex == 0)
            {
                NastavSynchroData();
            }


        }

        /// <summary>
        /// Adds a red placeholder node with kod -1 and boolJeFiktivni set, then selects it. The
        /// details tab is switched to first, so that selecting the node opens the editor for a new
        /// item.
        /// </summary>
        protected virtual void OnEventZalozitPolozkuZP(object sender, EventArgs e)
        {
            _hlavni.TabControlHlavni.SelectedTab = _hlavni.tabPageVpravo_Udaje;
            NODEDATA pl = null;
            TreeNode tn4;
            TreeNode currentNode = treeView1.SelectedNode;
            NODEDATA m = currentNode.Tag as NODEDATA;
            // A StavebniDil node that has not loaded yet is expanded first, so the placeholder is
            // added next to loaded children and not under an empty branch.
            if (!m.boolNacteno && m.TypDatUzlu == TYP_UZLU.StavebniDil)
            {
                treeView1.BeginUpdate();
                currentNode.Expand();
                treeView1.EndUpdate();

            }


            string strPol = StringResource.VratString("strNewUsedItem");
            // nová položka

            tn4 = new TreeNode(strPol);
            pl = new NODEDATA(TYP_UZLU.UzitaPolozka, -1);
            pl.boolNacteno = true;
            pl.uzel = tn4;
            pl.kod = -1;
            pl.boolJeFiktivni = true;
            tn4.Tag = pl;

            // On a StavebniDil node the placeholder goes in as a child; on any other node it goes
            // in as a sibling under the same parent.
            if (m.TypDatUzlu == TYP_UZLU.StavebniDil)
            {
                currentNode.Nodes.Add(tn4);
            }
            else
            {
                currentNode.Parent.Nodes.Add(tn4);
            }

            tn4.ForeColor = Color.FromName("Red");
            treeView1.SelectedNode = tn4;
			staryParent = null;
		}


		/// <summary>
		/// Deletes the item behind the selected node. The tree node is not removed: it is turned
		/// into the budget record node it was linked to, by changing its type, kod, icon, colour
		/// and font. The cache link is then cleared, and the enclosing Zjistak node is selected and
		/// its detail reloaded.
		/// </summary>
		protected virtual void OnEventSmazatPolozkuZP(object sender, EventArgs e)
		{
			if (!GlobalObj.PravoZapisu)
			{
				MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

            TreeNode tn = treeView1.SelectedNode;
            // The protocol code comes from the selected node's position in the tree. It is used
            // for the lock check and for the cache lookup further down.
            int ZPodkud = ZjistiKodZjistovakuZUzlu(tn);

            IZjistovaciProtokol zj = _ImodulAspe.OtevriZjistovaciProtokol(ZPodkud);


            DataRow[] dr;
            // The node's kod is the item code, and the budget cache row is found through
            // kod_polozkyZP.
            int kodPolozky = ((NODEDATA)tn.Tag).kod;
            // The budget cache row is found through kod_polozkyZP. dr[0] is used later only
            // when a row matches.
            dr = dtCachePolozkyRozpoctu.Select(string.Format("kod_polozkyZP = {0}", kodPolozky));

            if (SdileneObjekty.ModulASPESpravce.TELDAREL)
            {
                if (dr.Length != 0 && dtCacheZjistovaciProtokoly.Rows.Find(dr[0]["k_zjist_protokol"])["teldarel_schvaleno"] != DBNull.Value &&
                    (bool)dtCacheZjistovaciProtokoly.Rows.Find(dr[0]["k_zjist_protokol"])["teldarel_schvaleno"])
                {
                    ISecurity zabezpeceni = SdileneObjekty.ModulASPESpravce as ISecurity;
                    if (zabezpeceni != null &&!zabezpeceni.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNoPremissionEditZP"),
                        StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }
            }

            // A protocol that has k_vyr_fak set blocks the deletion of any of its items.
            object obj = zj.VratVlastnost("k_vyr_fak");

            if (obj != DBNull.Value && obj != null)
            {
                //šlo o tvrdou zámku na tomhle uzlu
                MessageBox.Show(this, StringResource.VratString("strDelLockPZP"), StringResource.GetString("strError1"),
                                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Smažeme uzel 

            NODEDATA na1 = tn.Tag as NODEDATA;
            IPolozkaZP polPZP = _ImodulAspe.OtevriPolozkuZP(na1.kod);

            bool osetritcPravy = _hlavni.tcPravy.SelectedTab == _hlavni.tabPageVpravo_Udaje;

            AspeClient.SdileneCtrls.Mazani smazani = new AspeClient.SdileneCtrls.Mazani(StringResource.VratString("strItemOfDeclaratoryProtocol") + polPZP.VratPopisUzlu(), false, osetritcPravy);
            smazani.ShowDialog();

            // Any result that does not set smazat ends the method before any flag or tree update
            // is changed.
            if (!smazani.smazat) //pokud se neodhlašujeme
            {
                return;
            }
            // Held true until the end of the method. PrepnoutZobrazeniStromu reads this flag
            // during the tree updates below.
            MazuPolozkuBezSelect = true;

            treeView1.BeginUpdate();

            int kodPolKtera = -1;
            try
            {
                //ziskame kod polozky ktera byla smazana
                DataSet vlastnostiPolZP = ((IPrvek) polPZP).VratVlastnosti(new string[] { "k_polozka" });
                // The linked budget item code has to be read before SmazPrvek; afterwards the node
                // is re-keyed to this code.
                kodPolKtera = (int) vlastnostiPolZP.Tables[0].Rows[0]["k_polozka"];

                ((IPrvek) polPZP).SmazPrvek();

                tn.ForeColor = cPRobyc;
                tn.NodeFont = this.Font;

                PriradIkonu(tn, TYP_UZLU.ZaznamyRozpoctu);


                na1.TypDatUzlu = TYP_UZLU.ZaznamyRozpoctu;
                na1.kod = kodPolKtera;

                if (dr.Length > 0)
                {
                    DataRow rowPolozkyRozpoctu = dr[0];

                    // A value of 0 triggers a refresh of the top level and of all data in
                    // ucPolozkaZP.
                    AktualizovatNadrizenuPolozku = GlobalObj.VratJakoIntIDBnull(rowPolozkyRozpoctu["typ_skupina_nadr"]);
                    // pokud mažu ze zp tak obnovim data (celá nejvyšší úroveň bez obnovy detailu) - vetší prasárna - (ale asi nejefektivnější cesta) 
                    if (AktualizovatNadrizenuPolozku == 0)
                    {
                        RefresProNadrizenuPolozku(tn);
                        ucPolozkaZP.RefreshVsechnaData();
                    }

                    // Clears the link the same way protocol deletion does: JePolZP false and
                    // kod_polozkyZP -1.
                    rowPolozkyRozpoctu["JePolZP"] = false;
                    rowPolozkyRozpoctu["kod_polozkyZP"] = -1;
                }

            }
            catch (AspeSdilene.AspeException ex)
            {
                treeView1.EndUpdate();
                MessageBox.Show(StringResource.VratString("strDeletionOfUsedItemFailed"), StringResource.GetString("strASPE"));
                throw ex;
            }

            // Walks up from the node to the nearest Zjistak ancestor, which becomes the selected
            // node. The walk depends on such an ancestor existing.
            TreeNode nadr = tn.Parent;
            // zjistím první uzel ZP od vyjmutého podřízeného
            while (!((nadr.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.Zjistak))
            {
                nadr = nadr.Parent;

            }

            treeView1.SelectedNode = nadr;
            treeView1.EndUpdate();

            DataRow r;
            try
            {
                // The matching budget row gets its detail reloaded. Select(...)[0] throws when
                // nothing matches, and the catch turns that into null.
                r=dtCachePolozkyRozpoctu.Select(string.Format("kod = {0} and k_zjist_protokol = {1}", kodPolKtera,ZPodkud))[0];
            }
            catch { r = null; }
            if (r!= null)
            {
                r["nactenoDetailne"] = false;
                NactiDetail(kodPolKtera, TYP_UZLU.ZaznamyRozpoctu, r);
                // MyZmena2 is passed true when the current invoiced quantity is below zero, and
                // false when it is zero or more.
                if (Convert.ToDecimal(r["mn_fakturovano_akt"]) < 0M)
                {
                    MyZmena2(true, ((NODEDATA)tn.Tag).KodRStrom);
                }
                else
                {
                    MyZmena2(false, ((NODEDATA)tn.Tag).KodRStrom);
                }
            }


            // When budget items are not shown in the tree, the branch under the protocol is
            // cleaned through ZajistiCistkuStromuJeLiPotreba.
            if (!_boolZobrazovatPolozkyRozpoctuVeStromu)
            {
                ZajistiCistkuStromuJeLiPotreba(nadr);
            }

            if (_hlavni.TabControlHlavni.SelectedIndex == 0)
            {
                NastavSynchroData();
            }

			staryParent = null;
			
			MazuPolozkuBezSelect = false;

            if (((NODEDATA)nadr.Tag).TypDatUzlu == TYP_UZLU.UzitaPolozka)
            {
                SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.AddMultiplyPolozkaZP, true);
            }
            else
            {
                SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.AddMultiplyPolozkaZP, false);
            }


        }

        #endregion

        #region schvalovaniZP

        /// <summary>
        /// Event entry point that calls SchvalovaniZP.
        /// </summary>
        public void OnSchvaleniZP(object sender, System.EventArgs e)
        {
            SchvalovaniZP();
        }

        /// <summary>
        /// Approves the protocol that contains the selected node. This runs only if the server
        /// check for the current user passes and the frmSchvaleniZP dialog returns OK. A success
        /// message appears only when no exception was raised.
        /// </summary>
        void SchvalovaniZP()
        {

            if (!SdileneObjekty.AspeServer.VratTypOvereni(SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele))
            {
                MessageBox.Show(StringResource.GetString("strWindOvereni"), StringResource.GetString("strASPE"));
                return;
            }

            AspeClient.modulRealizace.Akce.Cerpani.frmSchvaleniZP form = new AspeClient.modulRealizace.Akce.Cerpani.frmSchvaleniZP(true);

            if (form.ShowDialog() == DialogResult.OK)
            {
                bool everithing = true;

                try
                {
                    TreeNode tn = treeView1.SelectedNode;
                    int ZPodkud = ZjistiKodZjistovakuZUzlu(tn);
                    IZjistovaciProtokol zj = _ImodulAspe.OtevriZjistovaciProtokol(ZPodkud);

                    // A string returned by SchaleniZP is treated as an error text. It is thrown so
                    // that the catch below shows it.
                    object rv = zj.SchaleniZP();
                    if (rv != null && rv != DBNull.Value && rv is string)
                        throw new Exception((string)rv);

                    // The approved protocol's node, not a selected child of it, loses the red mark.
                    TreeNode tnZP = tn;
                    // Climbs to the enclosing Zjistak or VALORIZACNI_ZP node.
                    while (((NODEDATA)tnZP.Tag).TypDatUzlu != TYP_UZLU.Zjistak && ((NODEDATA)tnZP.Tag).TypDatUzlu != TYP_UZLU.VALORIZACNI_ZP)
                        tnZP = tnZP.Parent;
                    tnZP.ForeColor = Color.Black;
                    tnZP.ToolTipText = "";
                    // Updating the cache flag lets the TELDAREL role checks in the delete handlers
                    // treat this protocol as approved from now on.
                    dtCacheZjistovaciProtokoly.Rows.Find(ZPodkud)["teldarel_schvaleno"] = true;

                    // The grid cell is updated only when a data source is bound and column 5 has
                    // the caption z_zjist_prot_teldarel_schvaleno.
                    if (_hlavni.xGrid1.grid.DataSource != null && ((C1.Win.C1TrueDBGrid.BaseGrid.Frame)_hlavni.xGrid1.grid).Columns[5].Caption.ToString().Trim().Equals("z_zjist_prot_teldarel_schvaleno"))
                    {
                        _hlavni.xGrid1.grid[_hlavni.xGrid1.grid.Row, 5] = true;
                        _hlavni.xGrid1.grid.RefetchRow();
                    }


                    if (ucSynchroSeznam != null)
                    {
                        ucSynchroSeznam.VytvorGridD();
                        NastavSynchroData();
                    }


                }
                catch (Exception ex)
                {
                    everithing = false;
                    MessageBox.Show(string.Format("{0}\n\nChyba: {1}", StringResource.GetString("strAkceChyba"), ex.Message), StringResource.GetString("strError"),
                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    if (everithing)
                        MessageBox.Show(StringResource.GetString("strAkceOK"), StringResource.GetString("strInfo"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                }

            }

        }
        #endregion

        #region ostatníMetody

        /// <summary>
        /// Part of the scroll interface. It passes the display index of the first visible tree node
        /// to the synchro list, but only while that tab is shown.
        /// </summary>
        public void AktualizujPoSkonceniSkrolu()
        {

            if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.tabPageSynchroSeznamGrid)
            {
                ucSynchroSeznam.nastavPoSkrol(getFirstVisibleNodeIndex());
            }

        }

        /// <summary>
        /// Brings the panel for the active right-hand tab in line with the node selected in the
        /// tree. Each tab gets its own branch.
        /// </summary>
        public void OsetritcPravy_SelectionChanged()
        {
            if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.tabPageDokumenty)
            {
                TreeNode currentNode = treeView1.SelectedNode;
                NODEDATA cisp;

                cisp = currentNode.Tag as NODEDATA;

                // The node kod and the integer value of its type are used as the document owner.
                Int32 kodProPripojeni = cisp.kod; ;
                Int32 typUzluProPripojeni = (Int32)cisp.TypDatUzlu;

                _hlavni.ctrlDokumenty1.RefreshDokumenty(kodProPripojeni, typUzluProPripojeni);
                if (ucPolozkaZP != null)
                {
                    if (ucPolozkaZP.Poznamka != null)
                    {
                        ucPolozkaZP.udaje_PolozkaZP_Udaje1.Visible = false;
                        ucPolozkaZP.udaje_PolozkaZP_Udaje1.Visible = true;
                    }
                }

            }

            if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.tabPageVpravo_Seznam)
            {
                TreeNode currentNode = treeView1.SelectedNode;
                NODEDATA cisp = currentNode.Tag as NODEDATA;

                // The Root node has no list, so the method returns before any save.
                if (cisp.TypDatUzlu == TYP_UZLU.Root)
                    return;

                // Pending edits are saved before the grid is rebuilt for the current node.
                SaveAktual(true, true);

                NastavXGrid(currentNode);

                _hlavni._ZmenaZP = false;


                if (ucPolozkaZP!= null)
                {
                    if (ucPolozkaZP.Poznamka != null)
                    {
                        ucPolozkaZP.udaje_PolozkaZP_Udaje1.Visible = false;
                        ucPolozkaZP.udaje_PolozkaZP_Udaje1.Visible = true;
                    }

                }
            }

            else if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.tabPageSynchroSeznamGrid)
            {

                if (ucPolozkaZP != null)
                {
                    if (ucPolozkaZP.Poznamka != null)
                    {
                        ucPolozkaZP.udaje_PolozkaZP_Udaje1.Visible = false;
                        ucPolozkaZP.udaje_PolozkaZP_Udaje1.Visible = true;
                    }
                }


                SaveAktual(true, true);

                SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.AddMultiplyPolozkaZP, false);

            }

            else if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.tabPageVpravo_Udaje)
            {
                if (treeView1.SelectedNode != null)
                {
                    // Runs the AfterSelect handler again with made-up arguments, so the details
                    // tab reloads for the node that is already selected.
                    TreeViewEventArgs tev = new TreeViewEventArgs(treeView1.SelectedNode);
                    treeView1_AfterSelect(this, tev);
                }
            }
        }


        /// <summary>
        /// Adds one to index for each node passed before the first visible one. It goes down only
        /// into expanded nodes, which matches display order, and returns true once a visible node
        /// is found.
        /// </summary>
        private bool getFirstVisibleNodeRecurs(TreeNode node, ref int index)
        {
            bool nalezeno = false;

            foreach (TreeNode tn in node.Nodes)
            {
                if (tn.IsVisible)
                {
                    nalezeno = true;
                    break;
                }
                index++;
                if (tn.IsExpanded && getFirstVisibleNodeRecurs(tn, ref index))
                {
                    nalezeno = true;
                    break;
                }
            }

            return nalezeno;
        }
        /// <summary>
        /// Pro autoscroll treeviews v majoru SDruženců, vrací se index nejvyssiho uzlu který je v zobrazeny v daném okamžiku
        /// </summary>
        /// <returns></returns>
        public int getFirstVisibleNodeIndex()
        {
            // Example: root A is expanded with children A1 and A2, and A2 is the first visible
            // node. A is not visible, so i becomes 1. In the recursion A1 is not visible, so i
            // becomes 2. A2 is visible, and the method returns 2.
            int i = 0;

            foreach (TreeNode tn in treeView1.Nodes)
            {
                if (tn.IsVisible)
                {
                    break;
                }


                i++;

                if (tn.IsExpanded && getFirstVisibleNodeRecurs(tn, ref i))
                {
                    break;
                }

            }

            return i;
        }


        /// <summary>
        /// Adds the descendants of node in display order, going into expanded nodes only. Nodes are
        /// added whether or not they are scrolled into view.
        /// </summary>
        private void fillListOfNodes(TreeNode node, ref System.Collections.ArrayList nodes)
        {
            if (node.IsExpanded)
            {
                foreach (TreeNode tn in node.Nodes)
                {
                    nodes.Add(tn);
                    fillListOfNodes(tn, ref nodes);
                }
            }
        }


        public System.Collections.ArrayList VytvorSeznamJenUzlu()
        {

            TreeNode tNode;
            System.Collections.ArrayList nodes = new System.Collections.ArrayList();

            // Probes the client area at x=0, stepping down one item height at a time, and stops at
            // the first empty spot. Example: with Height 100 and ItemHeight 16 it probes y = 0,
            // 16, 32, 48, 64, 80 and 96, so it returns at most 7 nodes.
            for (int i = 0; i < treeView1.Height; i += treeView1.ItemHeight)
            {
                tNode = treeView1.GetNodeAt(0, i);
                if (tNode == null)
                    break;
                nodes.Add(tNode);
            }

            return nodes ;
        }



        /// <summary>
        /// Lists every root node and every descendant that sits under expanded nodes, in display
        /// order. It does not check whether a node is on screen.
        /// </summary>
        public System.Collections.ArrayList VytvorSeznamViditelnychUzlu()
        {
            // Pripravuji seznam uzlu viditelnych na obrazovce

            System.Collections.ArrayList nodes = new System.Collections.ArrayList();

            foreach (TreeNode tn in treeView1.Nodes)
            {
                nodes.Add(tn);
                fillListOfNodes(tn, ref nodes);
            }

            return nodes;
        }


        public System.Collections.ArrayList VytvorSeznamVsechUzlu()
        {
            // Resets the shared nodes field that VratSEznam fills. The result is a list of nodes
            // below TopNode; TopNode itself is not included.
            nodes = new System.Collections.ArrayList();


            TreeNode topNode = treeView1.TopNode;

            if (topNode == null)
                return nodes;

            else
            {
                VratSEznam(topNode);

                return nodes;
            }
        }

        /// <summary>
        /// Adds the children of tn to the shared nodes field, depth first, going on into the
        /// children of each one.
        /// </summary>
        private void VratSEznam(TreeNode tn)
        {
            foreach (TreeNode tn1 in tn.Nodes)
            {
                nodes.Add(tn1);

                if (tn1.Nodes != null)
                {
                    tn = tn1;
                    VratSEznam(tn);
                }
                else
                {
                    break;
                }
            }
        }



        #endregion


        /// <summary>
        /// Rebuilds a branch while keeping its expansion state. Expanded StavebniDil nodes are
        /// stored in ArrExpand as the type name followed by kod, for example "StavebniDil42". After
        /// MyExpand reloads the branch, StavebniDil nodes whose key is in the list are expanded and
        /// the others are collapsed.
        /// </summary>
        private void NactiStavebniDilyPrepnutiStrom( TreeNode uzel)
        {
            if (uzel == null || uzel.Tag == null) return;
            NODEDATA na = uzel.Tag as NODEDATA;
            if (na.TypDatUzlu == TYP_UZLU.StavebniDil)
            {
                MyExpand(uzel);
                if (ArrExpand.Contains(na.TypDatUzlu.ToString() + na.kod.ToString()))
                {
                    uzel.Expand();


                    foreach (TreeNode t in uzel.Nodes)
                    {
                        if (ArrExpand.Contains(na.TypDatUzlu.ToString() + na.kod.ToString()))
                        {
                           t.Expand();
                        }


                    }
                }
                else uzel.Collapse();
            }

           
            // Only Rozpocet, Zjistak and CislovaneUziti nodes are walked into. Any other node type
            // ends the recursion.
            if (((uzel.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.Rozpocet ||
                (uzel.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.Zjistak || na.TypDatUzlu == TYP_UZLU.CislovaneUziti) )
            {
                if (((uzel.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.Rozpocet
                    || (uzel.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.Zjistak) && (uzel.Nodes.Count == 0 || (uzel.Nodes[0].Tag != null
                    && ((uzel.Nodes[0].Tag as NODEDATA).TypDatUzlu == TYP_UZLU.StavebniDil))))
                {
                    // ArrExpand is captured for two levels, before MyExpand replaces the child
                    // nodes.
                    if ( uzel.Nodes.Count > 0 && uzel.Nodes[0].Tag != null
                        && (uzel.Nodes[0].Tag as NODEDATA).TypDatUzlu == TYP_UZLU.StavebniDil)
                    {
                        ArrExpand = new System.Collections.ArrayList();
                        foreach (TreeNode t in uzel.Nodes)
                        {
                            
                            if (t.IsExpanded)
                            {
                                ArrExpand.Add((t.Tag as NODEDATA).TypDatUzlu.ToString() + (t.Tag as NODEDATA).kod.ToString());
                                foreach (TreeNode t1 in t.Nodes)
                                {
                                    if (t1.IsExpanded)
                                    {
                                        ArrExpand.Add((t1.Tag as NODEDATA).TypDatUzlu.ToString() + (t1.Tag as NODEDATA).kod.ToString());
                                    }
                                }
                            }
                        }                        
                    }
                    MyExpand(uzel);
                }


                foreach (TreeNode tn in uzel.Nodes)
                {
                    NactiStavebniDilyPrepnutiStrom(tn);

                }
            }
        }

        /// <summary>
        /// vrací kód nadřízené položky pokud by existovala (sdružence,smlouvy, položky) 
        /// </summary>
        /// <param name="uzel"></param>
        /// <returns></returns>
        private int vratKodNadrizenehoZP(TreeNode uzel)
        {
            // Climbs through the parents. It returns the kod of the nearest Zjistak ancestor, or
            // -1 when a CislovaneUziti ancestor comes first or the root is reached.
            if (uzel.Parent == null) return -1;

            NODEDATA p = uzel.Parent.Tag as NODEDATA;
            if (p.TypDatUzlu == TYP_UZLU.Zjistak)
                return p.kod;
            if (p.TypDatUzlu == TYP_UZLU.CislovaneUziti)
                return -1;
            return vratKodNadrizenehoZP(uzel.Parent);
        }


        private void PromazatStavebniDilyBezPolozek(TreeNode uzel)
        {
            if (uzel != null && uzel.Tag is NODEDATA)
            {
                NODEDATA na = uzel.Tag as NODEDATA;
                if (na.TypDatUzlu == TYP_UZLU.StavebniDil)
                {
                    //Když se jedna o stavební díl a nemá pořádné položky pod sebou tak ho uberu
                    if (uzel.Nodes.Count == 0 || uzel.Nodes[0].Tag == null)
                        uzel.Remove();
                }
                else
                {
                    int c = uzel.Nodes.Count;
                    //Začneme mazat od posledního uzlu protože se precislovavají indexy
                    for (int i = c; i > 0; i--)
                    {
                        PromazatStavebniDilyBezPolozek(uzel.Nodes[i - 1]);
                    }


                }

            }
        }

        /// <summary>
        /// Reloads branch tn and sets the tooltip text for the toggle that shows budget items.
        /// Nothing is done when the tree is empty.
        /// </summary>
        public void PrepnoutZobrazeniStromu(bool boolZobrazujVcetnePolozekRozpoctu, TreeNode tn)
        {
            if (treeView1.Nodes.Count == 0)
            {
                return;
            }
            System.Windows.Forms.Cursor sk = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // Written out, the condition rebuilds the branch unless MazuPolozkuBezSelect and
            // boolZobrazujVcetnePolozekRozpoctu are both true. It also rebuilds whenever
            // BylaZmenaZobrazeniPR is set.
            if (!((MazuPolozkuBezSelect && (!MazuPolozkuBezSelect || boolZobrazujVcetnePolozekRozpoctu))) || BylaZmenaZobrazeniPR)
            {
                NactiStavebniDilyPrepnutiStrom(tn);
            }

            // The tooltip uses one of three texts. strZobrazPolozkyCerp is used when items are
            // shown and FiltCerpKCerpani is set, strZobrazPolozkyVse when items are shown without
            // that filter, and strZobrazPolozkyZP when items are hidden.
            if (boolZobrazujVcetnePolozekRozpoctu)
            {

                if (_hlavni.FiltCerpKCerpani)
                {
                    toolTipZobrazovatPolRozp = StringResource.GetString("strZobrazPolozkyCerp");
                }
                else
                {
                    toolTipZobrazovatPolRozp = StringResource.GetString("strZobrazPolozkyVse");
                }

            }
            else
            {
                toolTipZobrazovatPolRozp = StringResource.GetString("strZobrazPolozkyZP");
            }

            System.Windows.Forms.Cursor.Current = sk;
            System.Windows.Forms.Cursor.Current = Cursors.Default;          

        }







    }

}
