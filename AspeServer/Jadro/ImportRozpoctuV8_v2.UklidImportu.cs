/*
 * Cleans up after a budget import: it writes the import log filtered against the imported tree,
 * deletes elements recorded for removal, and strips unmatchable branches from the tree table. Log
 * rows are matched by their '×'-separated seq path. An ancestor's rows are held back until a
 * descendant is found in r_strom or r_polozky_dod, and are then written in order. OsetriLog
 * removes the log table when it finishes.
 */
using System;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace AspeServer.Jadro
{
	public partial class ImportRozpoctuV8_v2
	{
		private void OsetriLog(DataSet ds, ImportCteniXMLA8_v2 importCteni)
		{
			DataTable tbStrom = ds.Tables["r_strom"];
			DataTable tbLog = ds.Tables["log"];
			tbLog.Columns.Add("vypsano", typeof(bool));

			DataTable rStrom = tbStrom;
			DataTable rLog = tbLog;
			// Holds pending ancestor rows until a later row is written, when they are flushed
			// once; it is cleared at each top-level seq.
			DataTable kZapsani = rLog.Clone();
			String strMaska = "";
			foreach (DataRow r in rLog.Rows)
			{
				string sSeq = r["seq"].ToString();
				int poz = sSeq.LastIndexOf('×');
				if (sSeq.IndexOf('×') < 0)
				{
					strMaska = sSeq;
					kZapsani.Rows.Clear();
				}
				else if (!sSeq.StartsWith(strMaska))
				{
					int poz2 = -1;
					// Walks the mask back one '×' level at a time and drops pending rows of
					// abandoned branches until the mask is no deeper than the current seq. For
					// example, mask a×b×c before seq a×d removes a×b×c, then a×b.
					while (poz2 > poz || poz2 == -1)
					{
						if (poz2 != -1)
							strMaska = strMaska.Substring(0, poz2);
						foreach (DataRow r2 in kZapsani.Select(string.Format("seq = '{0}'", strMaska.Replace("'", "''"))))
						{
							kZapsani.Rows.Remove(r2);
						}
						poz2 = strMaska.LastIndexOf('×');
						if (poz2 == -1)
							break;
					}
				}
				strMaska = sSeq;

				if (rStrom.Select(string.Format("seq = '{0}'", sSeq.Replace("'", "''"))).Length > 0)
				{
					foreach (DataRow ki in kZapsani.Select("vypsano = false"))
					{
						importCteni.logWriter.WriteLine(ki["text"]);
						ki["vypsano"] = true;
					}
					importCteni.logWriter.WriteLine(r["text"]);
				}
				else if (ds.Tables["r_polozky_dod"].Select(string.Format("seq = '{0}'", sSeq.Replace("'", "''"))).Length > 0)
				{
					foreach (DataRow ki in kZapsani.Select("vypsano = false"))
					{
						importCteni.logWriter.WriteLine(ki["text"]);
						ki["vypsano"] = true;
					}
					importCteni.logWriter.WriteLine(r["text"]);
				}
				else
				{
					// An unmatched row is queued as not yet written, with its third field reset to
					// false before the copy is loaded.
					object[] updated = r.ItemArray;
					updated[2] = false;
					kZapsani.LoadDataRow(updated, false);
				}
			}

			// Rows whose seq begins with '-' are written regardless of matches, after all
			// path-based rows.
			foreach (DataRow r in rLog.Rows)
			{
				if (r["seq"].ToString().StartsWith("-"))
				{
					object[] updated = r.ItemArray;
					kZapsani.LoadDataRow(updated, false);
					importCteni.logWriter.WriteLine(r["text"]);
				}
			}

			if (importCteni.BylaChybaTELDAREL == true)
				importCteni.logWriter.WriteLine("Import byl zrušen z důvodů chybne struktury TELDAREL číselniků");
			ds.Tables.Remove("log");
		}

		private void SmazPrepsaneEtapy()
		{
			if (_KodySmazanenychObjektu.Count > 0)
			{
				// Each recorded row is resolved to its element by kod and k_predch, then deleted
				// through IPrvek.
				foreach (DataRow r in _KodySmazanenychObjektu)
				{
					((_var.VratIPrvek((int)r["kod"], (int)r["k_predch"]) as IEtapa) as IPrvek).SmazPrvek();
				}
			}
		}

		private void SmazNezparovatelnouVetev(DataSet dsXML)
		{
			// Flagged seqs are collected first, so the marking loop below does not change the rows
			// it selects from.
			ArrayList alChybneObjekty = new ArrayList();
			foreach (DataRow r in dsXML.Tables["r_strom"].Select("nezparovatelne_prvky = true"))
			{
				alChybneObjekty.Add((string)r["seq"]);
			}
			foreach (string seq in alChybneObjekty)
			{
				// Marks every descendant: matches the seq itself and all seqs starting with it
				// followed by the '×' separator.
				string sD = string.Format("seq = '{0}' OR seq LIKE '{0}×*'", seq.Replace("'", "''"));
				foreach (DataRow r in dsXML.Tables["r_strom"].Select(sD))
				{
					r["nezparovatelne_prvky"] = true;
				}
			}

			//Mazani dohledaných vazeb
			DataTable tb = dsXML.Tables["r_strom"];
			// Iterates backwards because Delete on newly added rows removes them from the
			// collection, which would shift later indices.
			for (int pos = tb.Rows.Count - 1; pos >= 0; pos--)
			{
				if (object.Equals(tb.Rows[pos]["nezparovatelne_prvky"], true))
				{
					tb.Rows[pos].Delete();
				}
			}
			if (tb.Columns.Contains("nezparovatelne_prvky"))
			{
				tb.Columns.Remove("nezparovatelne_prvky");
			}
		}
	}
}
