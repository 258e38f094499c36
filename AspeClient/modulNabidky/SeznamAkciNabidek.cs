/*
 * Declares one int-backed enum that names actions: import kinds, filters, sort orders and a few
 * others. Nic is the zero default.
 */
using System.Windows.Forms;
using System.Windows;

using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.modulDMS;
using AspeClient.SdileneCtrls.Progress;
using AspeShared;
using AspeClient.SdileneCtrls.PS;
using System.Runtime.Remoting.Messaging;


using Excel = Microsoft.Office.Interop.Excel;








namespace AspeClient.modulNabidky
{
    /// <summary>
    /// Values are explicit and run from 0 to 35 without gaps. Reordering members keeps their
    /// numbers, and a new member needs the next unused number.
    /// </summary>
    public enum SeznamAkciNabidek
    { Nic = 0 , ImportV7 = 1, ImportV8 = 2, ImportXLS = 3, Excel = 4, ImportTELDAREL = 5, ImportMMR = 6, FiltrObjekty = 7, FiltrSD = 8, FiltrPolozky = 9, TrideniNabDleSehrani = 10, TrideniNabDleUchazece = 11, TrideniNabDleCenySestupne = 12,TrideniNabDleCenyVzestupne = 13,TrideniPolDlePorC=14,TrideniPolDleCislaPol=15,FiltrRozdilPol=16, FiltrChybejiciVDodVar = 17, FiltrJinaMJ = 18, FiltrJinyNazev = 19, FiltrJineMnozstvi = 20,FiltrNeocenene = 21,FiltrRozdilnaCenaO=22,FiltrJinaVar=23, ImportExcelSELDARO = 24,PARAMETRY_SOUTEZE = 25, OCENENI = 26,ImportXDC = 27, FiltrJinyDoplnujiciPopis = 28,  FiltrJinyVykazVymer=29, FiltrJinaTechSpecifikace = 30,RefDok=31, FiltrJinePorCislo = 32, ImportExcelMIDELOR = 33, FiltrMimoCS = 34, FiltrSNulovymMnozstvim = 35 }


    




}
