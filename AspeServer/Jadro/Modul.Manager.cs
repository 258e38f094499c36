/*
 * Lazily creates the server's modules, hands them out to callers and releases them again when
 * callers are done. Each Aspe… property builds its module on first read, mostly inside lock(this),
 * and calls PrihlasUzivateleDoModulu on every read, not only the first. The VratModul… methods
 * return those properties through interface types, so calling one reads the property. The Uvolni…
 * methods are the other half: each passes a cached instance to UvolniModul, which drops a
 * reference and signs the user out when the count reaches zero. The cache field is cleared only
 * once no user remains signed in, so the next property read builds a fresh module.
 */
using SevenZip;
using AspeServer.Jadro.Copy_of_SR.AS;
using NLog;
using ADHelper;
using AspeSdilene;
using AspeShared;

using AspeServer;
using AspeServer.Interface;
using AspeServer.Jadro;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
using System.Timers;
using System.Runtime.Remoting;

using Aldemex.Dms;


namespace AspeServer.Jadro
{
    ///  <summary>
    ///  jadro Spravce
    /// </summary>
    public partial class modulSpravce : Modul, AspeServer.Interface.ImodulSpravce, AspeServer.Interface.ISecurity, AspeServer.Interface.ILicence
    {
        #region Moduly - vytvoreni

        /// <summary>
        /// Returns the single cached modulCiselnikTypyUzlu and creates it on the first read. The
        /// same instance comes back on later reads until UvolniModulCiselnikTypyUzlu clears
        /// _CiselnikTypyUzlu.
        /// </summary>
        public modulCiselnikTypyUzlu AspeCiselnikTypyUzlu
        {
            get
            {
                // The lock covers only the null check and the construction. Two threads reading at
                // once therefore cannot both construct an instance and leave one caller holding a
                // copy the cache never stored.
                lock (this)
                {
                    if (_CiselnikTypyUzlu == null)
                        _CiselnikTypyUzlu = new modulCiselnikTypyUzlu();
                }
                // Runs on every read, outside the lock, even when the module already existed. Each
                // read is therefore a sign-in that a later Uvolni call is there to balance.
                PrihlasUzivateleDoModulu(_CiselnikTypyUzlu);
                return _CiselnikTypyUzlu;
            }
        }

        /// <summary>
        /// Same create-then-sign-in steps. A call to VratModulCiselnikTypyUtvaru reads this
        /// property, so it goes through both steps too.
        /// </summary>
        public modulCiselnikTypyUtvaru AspeCiselnikTypyUtvaru
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikTypyUtvaru == null)
                        _CiselnikTypyUtvaru = new modulCiselnikTypyUtvaru();
                }
                PrihlasUzivateleDoModulu(_CiselnikTypyUtvaru);
                return _CiselnikTypyUtvaru;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikSrPol. The instance stays in _CiselnikSrPol for as long as that
        /// field is not set back to null.
        /// </summary>
        public modulCiselnikSrPol AspeCiselnikSrPol
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikSrPol == null)
                        _CiselnikSrPol = new modulCiselnikSrPol();
                }
                PrihlasUzivateleDoModulu(_CiselnikSrPol);
                return _CiselnikSrPol;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikKVPKV, which returns the module typed as ImodulCiselnik.
        /// </summary>
        public modulCiselnikKVPKV AspeCiselnikKVPKV
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikKVPKV == null)
                        _CiselnikKVPKV = new modulCiselnikKVPKV();
                }
                PrihlasUzivateleDoModulu(_CiselnikKVPKV);
                return _CiselnikKVPKV;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikKVTypy. Each call of that method reads this getter and so signs
        /// in again.
        /// </summary>
        public modulCiselnikKVTypy AspeCiselnikKVTypy
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikKVTypy == null)
                        _CiselnikKVTypy = new modulCiselnikKVTypy();
                }
                PrihlasUzivateleDoModulu(_CiselnikKVTypy);
                return _CiselnikKVTypy;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikSrSeznam, which returns the module as ImodulCiselnikSRSeznam
        /// rather than the plain ImodulCiselnik used by most accessors.
        /// </summary>
        public modulCiselnikSrSeznam AspeCiselnikSrSeznam
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikSrSeznam == null)
                        _CiselnikSrSeznam = new modulCiselnikSrSeznam();
                }
                PrihlasUzivateleDoModulu(_CiselnikSrSeznam);
                return _CiselnikSrSeznam;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikKVSeznam, which returns the narrower ImodulCiselnikKVSeznam
        /// interface.
        /// </summary>
        public modulCiselnikKVSeznam AspeCiselnikKVSeznam
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikKVSeznam == null)
                        _CiselnikKVSeznam = new modulCiselnikKVSeznam();
                }
                PrihlasUzivateleDoModulu(_CiselnikKVSeznam);
                return _CiselnikKVSeznam;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikInflace, with the same lazy creation under lock(this).
        /// </summary>
        public modulCiselnikInflace AspeCiselnikInflace
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikInflace == null)
                        _CiselnikInflace = new modulCiselnikInflace();
                }
                PrihlasUzivateleDoModulu(_CiselnikInflace);
                return _CiselnikInflace;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikFazovaniOPD, whose name differs from this property's. Here the
        /// null check and construction run without taking lock(this), while the sign-in still
        /// happens on every read.
        /// </summary>
        public modulCiselnikFazeOPD AspeCiselnikFazeOPD
        {
            get
            {
                if (_CiselnikFazeOPD == null)
                    _CiselnikFazeOPD = new modulCiselnikFazeOPD();
                PrihlasUzivateleDoModulu(_CiselnikFazeOPD);
                return _CiselnikFazeOPD;
            }
        }

        /// <summary>
        /// The type comes from the Copy_of_SR.AS namespace, not from AspeServer.Jadro. It is created
        /// and signed into in the same way as the other code lists.
        /// </summary>
        public Copy_of_SR.AS.modulCiselnikPreruseni AspeCiselnikPreruseni
        {
            // Reached through VratModulCiselnikPreruseni, which returns this instance typed as
            // ImodulCiselnik.
            get
            {
                lock (this)
                {
                    if (_CiselnikPreruseni == null)
                        _CiselnikPreruseni = new Copy_of_SR.AS.modulCiselnikPreruseni();
                }
                PrihlasUzivateleDoModulu(_CiselnikPreruseni);
                return _CiselnikPreruseni;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikFinZdroje.
        /// </summary>
        public modulCiselnikFinZdroje AspeCiselnikFinZdroje
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikFinZdroje == null)
                        _CiselnikFinZdroje = new modulCiselnikFinZdroje();
                }
                PrihlasUzivateleDoModulu(_CiselnikFinZdroje);
                return _CiselnikFinZdroje;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikVyrobniPlan. It is a different type and field from the
        /// modulVyrobniPlan behind AspeVyrobniPlan, so the two are created and released
        /// independently.
        /// </summary>
        public modulCiselnikVyrobniPlan AspeCiselnikVyrobniPlan
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikVyrobniPlan == null)
                        _CiselnikVyrobniPlan = new modulCiselnikVyrobniPlan();
                }
                PrihlasUzivateleDoModulu(_CiselnikVyrobniPlan);
                return _CiselnikVyrobniPlan;
            }
        }

        /// <summary>
        /// The property and the type use Vzorce, but the field is _CiselnikVzorcu.
        /// VratModulCiselnikVzorcu reaches this instance through the getter.
        /// </summary>
        public modulCiselnikVzorce AspeCiselnikVzorce
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikVzorcu == null)
                        _CiselnikVzorcu = new modulCiselnikVzorce();
                }
                PrihlasUzivateleDoModulu(_CiselnikVzorcu);
                return _CiselnikVzorcu;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikOdpady.
        /// </summary>
        public modulCiselnikOdpady AspeCiselnikOdpady
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikOdpady == null)
                        _CiselnikOdpady = new modulCiselnikOdpady();
                }
                PrihlasUzivateleDoModulu(_CiselnikOdpady);
                return _CiselnikOdpady;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikSpecifikace.
        /// </summary>
        public modulCiselnikSpecifikace AspeCiselnikSpecifikace
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikSpecifikace == null)
                        _CiselnikSpecifikace = new modulCiselnikSpecifikace();
                }
                PrihlasUzivateleDoModulu(_CiselnikSpecifikace);
                return _CiselnikSpecifikace;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikMonitoring, which returns it as ImodulCiselnikMonitoring. It is a
        /// separate instance from the modulMonitoring behind AspeMonitoring.
        /// </summary>
        public modulCiselnikMonitoring AspeCiselnikMonitoring
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikMonitoring == null)
                        _CiselnikMonitoring = new modulCiselnikMonitoring();
                }
                PrihlasUzivateleDoModulu(_CiselnikMonitoring);
                return _CiselnikMonitoring;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikSPP, which returns it as ImodulCiselnikSPP.
        /// </summary>
        public modulCiselnikSPP AspeCiselnikSPP
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikSPP == null)
                        _CiselnikSPP = new modulCiselnikSPP();
                }
                PrihlasUzivateleDoModulu(_CiselnikSPP);
                return _CiselnikSPP;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikRabatSkup, which returns it as ImodulCiselnikRabatSkup.
        /// </summary>
        public modulCiselnikRabatSkup AspeCiselnikRabatSkup
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikRabatSkup == null)
                        _CiselnikRabatSkup = new modulCiselnikRabatSkup();
                }
                PrihlasUzivateleDoModulu(_CiselnikRabatSkup);
                return _CiselnikRabatSkup;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikBU. UvolniModulCiselnikBU is the matching release, and it can
        /// null _CiselnikBU so that the next read builds a new instance.
        /// </summary>
        public modulCiselnikBU AspeCiselnikBU
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikBU == null)
                        _CiselnikBU = new modulCiselnikBU();
                }
                PrihlasUzivateleDoModulu(_CiselnikBU);
                return _CiselnikBU;
            }
        }

        /// <summary>
        /// The property name differs from the type and field names it wraps. It is exposed through
        /// VratModulAspeVELNEVIOUtvar.
        /// </summary>
        public modulAspeSFDIutvar AspeVELNEVIOUtvar
        {
            get
            {
                lock (this)
                {
                    if (_AspeVELNEVIOUtvar == null)
                        _AspeVELNEVIOUtvar = new modulAspeSFDIutvar();
                }
                PrihlasUzivateleDoModulu(_AspeVELNEVIOUtvar);
                return _AspeVELNEVIOUtvar;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikKurzy. UvolniModulCiselnikKurzy is the matching release.
        /// </summary>
        public modulCiselnikKurzy AspeCiselnikKurzy
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikKurzy == null)
                        _CiselnikKurzy = new modulCiselnikKurzy();
                }
                PrihlasUzivateleDoModulu(_CiselnikKurzy);
                return _CiselnikKurzy;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikMeny. UvolniModulCiselnikMeny is the matching release.
        /// </summary>
        public modulCiselnikMeny AspeCiselnikMeny
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikMeny == null)
                        _CiselnikMeny = new modulCiselnikMeny();
                }
                PrihlasUzivateleDoModulu(_CiselnikMeny);
                return _CiselnikMeny;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikMJ. UvolniModulCiselnikMJ is the matching release.
        /// </summary>
        public modulCiselnikMJ AspeCiselnikMJ
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikMJ == null)
                        _CiselnikMJ = new modulCiselnikMJ();
                }
                PrihlasUzivateleDoModulu(_CiselnikMJ);
                return _CiselnikMJ;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikPartneri. It is a different type and field from the
        /// modulCiselnikPartneriBU behind AspeCiselnikPartneri_BU.
        /// </summary>
        public modulCiselnikPartneri AspeCiselnikPartneri
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikPartneri == null)
                        _CiselnikPartneri = new modulCiselnikPartneri();
                }
                PrihlasUzivateleDoModulu(_CiselnikPartneri);
                return _CiselnikPartneri;
            }
        }

        /// <summary>
        /// The property name carries an underscore that the type name lacks. The field
        /// _CiselnikPartneri_BU is released by UvolniModulCiselnikPartneri_BU.
        /// </summary>
        public modulCiselnikPartneriBU AspeCiselnikPartneri_BU
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikPartneri_BU == null)
                        _CiselnikPartneri_BU = new modulCiselnikPartneriBU();
                }
                PrihlasUzivateleDoModulu(_CiselnikPartneri_BU);
                return _CiselnikPartneri_BU;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikZeme. UvolniModulCiselnikZeme is the matching release.
        /// </summary>
        public modulCiselnikZeme AspeCiselnikZeme
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikZeme == null)
                        _CiselnikZeme = new modulCiselnikZeme();
                }
                PrihlasUzivateleDoModulu(_CiselnikZeme);
                return _CiselnikZeme;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikZmenyAktivit. UvolniModulCiselnikZmenyAktivit is the matching
        /// release.
        /// </summary>
        public modulCiselnikZmenyAktivit AspeCiselnikZmenyAktivit
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikZmenyAktivit == null)
                        _CiselnikZmenyAktivit = new modulCiselnikZmenyAktivit();
                }
                PrihlasUzivateleDoModulu(_CiselnikZmenyAktivit);
                return _CiselnikZmenyAktivit;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikSRTypy.
        /// </summary>
        public modulCiselnikSRTypy AspeCiselnikSRTypy
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikSRTypy == null)
                        _CiselnikSRTypy = new modulCiselnikSRTypy();
                }
                PrihlasUzivateleDoModulu(_CiselnikSRTypy);
                return _CiselnikSRTypy;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikIsprofond.
        /// </summary>
        public modulCiselnikIsprofond AspeCiselnikIsprofond
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikIsprofond == null)
                        _CiselnikIsprofond = new modulCiselnikIsprofond();
                }
                PrihlasUzivateleDoModulu(_CiselnikIsprofond);
                return _CiselnikIsprofond;
            }
        }

        /// <summary>
        /// Caches the module in _modulIZ, a field named differently from the property.
        /// VratModulInvesticniZamer returns it, and UvolniModulInvesticniZamer is the release that
        /// can clear it.
        /// </summary>
        public modulInvesticniZamer AspeInvesticniZamer
        {
            get
            {
                lock (this)
                {
                    if (_modulIZ == null)
                        _modulIZ = new modulInvesticniZamer();
                }
                PrihlasUzivateleDoModulu(_modulIZ);
                return _modulIZ;
            }
        }

        /// <summary>
        /// Caches the module in _modulVyrobniPlan. VratModulVyrobniPlan returns it, and
        /// UvolniModulVyrobniPlan releases it.
        /// </summary>
        public modulVyrobniPlan AspeVyrobniPlan
        {
            get
            {
                lock (this)
                {
                    if (_modulVyrobniPlan == null)
                        _modulVyrobniPlan = new modulVyrobniPlan();
                }
                PrihlasUzivateleDoModulu(_modulVyrobniPlan);
                return _modulVyrobniPlan;
            }
        }

        /// <summary>
        /// The type here is Dokumenty itself, not a modul… class. VratDokumenty returns it as
        /// IDokumenty, and UvolniDokumenty releases it.
        /// </summary>
        public Dokumenty AspeDokumenty
        {
            get
            {
                lock (this)
                {
                    if (_Dokumenty == null)
                        _Dokumenty = new Dokumenty();
                }
                PrihlasUzivateleDoModulu(_Dokumenty);
                return _Dokumenty;
            }
        }

        [Modify("CD", "29.11.2004", TypUpravy.rozsireni)]
        public modulControling AspeControling
        {
            // Backs VratModulControling. The release method that clears _modulControling is
            // spelled UvolniModulControlling.
            get
            {
                lock (this)
                {
                    if (_modulControling == null)
                        _modulControling = new modulControling();
                }
                PrihlasUzivateleDoModulu(_modulControling);
                return _modulControling;
            }
        }

        /// <summary>
        /// Backs VratModulMonitoring, returned as ImodulMonitoring. UvolniModulMonitoring clears
        /// _modulMonitoring.
        /// </summary>
        public modulMonitoring AspeMonitoring
        {
            get
            {
                lock (this)
                {
                    if (_modulMonitoring == null)
                        _modulMonitoring = new modulMonitoring();
                }
                PrihlasUzivateleDoModulu(_modulMonitoring);
                return _modulMonitoring;
            }
        }

        [Modify("AB", "5.10.2004", TypUpravy.rozsireni)]
        public modulRealizace AspeRealizace
        {
            // Backs VratModulRealizace, returned as ImodulRealizace. UvolniModulRealizace clears
            // _modulRealizace.
            get
            {
                lock (this)
                {
                    if (_modulRealizace == null)
                        _modulRealizace = new modulRealizace();
                }
                PrihlasUzivateleDoModulu(_modulRealizace);
                return _modulRealizace;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikKZP.
        /// </summary>
        public modulCiselnikKZP AspeCiselnikKZP
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikKZP == null)
                        _CiselnikKZP = new modulCiselnikKZP();
                }
                PrihlasUzivateleDoModulu(_CiselnikKZP);
                return _CiselnikKZP;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikKategDod.
        /// </summary>
        public modulCiselnikKategDod AspeCiselnikKategDod
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikKategDod == null)
                        _CiselnikKategDod = new modulCiselnikKategDod();
                }
                PrihlasUzivateleDoModulu(_CiselnikKategDod);
                return _CiselnikKategDod;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikJKSO.
        /// </summary>
        public modulCiselnikJKSO AspeCiselnikJKSO
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikJKSO == null)
                        _CiselnikJKSO = new modulCiselnikJKSO();
                }
                PrihlasUzivateleDoModulu(_CiselnikJKSO);
                return _CiselnikJKSO;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikSkupinyZBV. It is a separate instance from the one in
        /// _CiselnikSkupinyZBVSZ.
        /// </summary>
        public modulCiselnikSkupinyZBV AspeCiselnikSkupinyZBV
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikSkupinyZBV == null)
                        _CiselnikSkupinyZBV = new modulCiselnikSkupinyZBV();
                }
                PrihlasUzivateleDoModulu(_CiselnikSkupinyZBV);
                return _CiselnikSkupinyZBV;
            }
        }

        /// <summary>
        /// Backs VratModulCiselnikSkupinyZBVSZ.
        /// </summary>
        public modulCiselnikSkupinyZBVSZ AspeCiselnikSkupinyZBVSZ
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikSkupinyZBVSZ == null)
                        _CiselnikSkupinyZBVSZ = new modulCiselnikSkupinyZBVSZ();
                }
                PrihlasUzivateleDoModulu(_CiselnikSkupinyZBVSZ);
                return _CiselnikSkupinyZBVSZ;
            }
        }

        public Copy_of_SR.AS.modulCiselnikCZCC AspeCiselnikCZCC
        {
            // The type comes from the Copy_of_SR.AS namespace. VratModulCiselnikCZCC returns the
            // instance as ImodulCiselnik.
            get
            {
                lock (this)
                {
                    if (_CiselnikCZCC == null)
                        _CiselnikCZCC = new Copy_of_SR.AS.modulCiselnikCZCC();
                }
                PrihlasUzivateleDoModulu(_CiselnikCZCC);
                return _CiselnikCZCC;
            }
        }

        public Copy_of_SR.AS.modulCiselnikIBRSKP AspeCiselnikSKP
        {
            // The property is named SKP but creates a modulCiselnikIBRSKP. VratModulCiselnikSKP
            // returns it as ImodulCiselnik.
            get
            {
                lock (this)
                {
                    if (_CiselnikSKP == null)
                        _CiselnikSKP = new Copy_of_SR.AS.modulCiselnikIBRSKP();
                }
                PrihlasUzivateleDoModulu(_CiselnikSKP);
                return _CiselnikSKP;
            }
        }

        public Copy_of_SR.AS.modulCiselnikSKPSeznam AspeCiselnikSKPSeznam
        {
            // The type comes from the Copy_of_SR.AS namespace. VratModulCiselnikSKPSeznam returns
            // the instance as ImodulCiselnik.
            get
            {
                lock (this)
                {
                    if (_CiselnikSKPSeznam == null)
                        _CiselnikSKPSeznam = new Copy_of_SR.AS.modulCiselnikSKPSeznam();
                }
                PrihlasUzivateleDoModulu(_CiselnikSKPSeznam);
                return _CiselnikSKPSeznam;
            }
        }

        #endregion

        /// <summary>
        /// Returns whatever the AspeHarmonogram property yields, typed as IModulHarmonogram. The
        /// matching release here is UvolniModulHarmonogram.
        /// </summary>
        public AspeServer.Interface.IModulHarmonogram VratModulHarmonogram()
        {
            return AspeHarmonogram;
        }

        /// <summary>
        /// Returns the AspeDMS property as IModulDMS. The matching release here is UvolniModulDMS.
        /// </summary>
        public AspeServer.Interface.IModulDMS VratModulDMS()
        {
            return AspeDMS;
        }

        /// <summary>
        /// Returns the AspeWF property as IModulWorkflow. The matching release here is
        /// UvolniModulWF.
        /// </summary>
        public AspeServer.Interface.IModulWorkflow VratModulWF()
        {
            return AspeWF;
        }

        /// <summary>
        /// Goes through the AspeInvesticniZamer getter. Each call therefore creates the module if
        /// the field is null and calls PrihlasUzivateleDoModulu once more.
        /// </summary>
        public AspeServer.Interface.ImodulInvesticniZamer VratModulInvesticniZamer()
        {
            return AspeInvesticniZamer;
        }

        /// <summary>
        /// Vrátí modul pro evidenci projektu
        /// </summary>
        /// <returns></returns>
        [Modify("AB", "5.10.2004", TypUpravy.rozsireni)]
        public AspeServer.Interface.ImodulRealizace VratModulRealizace()
        {
            // Reads AspeRealizace, so the call creates the module when needed and signs the user
            // in.
            return AspeRealizace;
        }

        /// <summary>
        /// Vrátí modul pro  Controling
        /// </summary>
        /// <returns></returns>
        [Modify("CD", "29.11.2004", TypUpravy.rozsireni)]
        public AspeServer.Interface.ImodulControling VratModulControling()
        {
            // Reads AspeControling, so the call creates the module when needed and signs the user
            // in.
            return AspeControling;
        }
        /// <summary>
        /// Vrátí modul pro  Monitoring
        /// </summary>
        /// <returns></returns>
        public AspeServer.Interface.ImodulMonitoring VratModulMonitoring()
        {
            return AspeMonitoring;
        }
        /// <summary>
        /// Vrátí modul pro  Rozpocet
        /// </summary>
        /// <returns></returns>
        public AspeServer.Interface.ImodulRozpocet VratModulRozpocet()
        {
            // Returns the AspeRozpocet property. UvolniModulRozpocet is the release that works on
            // _rozpocet.
            return AspeRozpocet;
        }

        /// <summary>
        /// Vrátí modul pro  Aldemex
        /// </summary>
        /// <returns></returns>
        public AspeServer.Interface.ImodulAspe VratModulAspe()
        {
            // Returns the AspeAspe property. UvolniModulAspe is the release that works on _aspe.
            return AspeAspe;
        }

        /// <summary>
        /// Vrátí modul pro preddefinovane vyrobni plany
        /// </summary>
        /// <returns></returns>
        public AspeServer.Interface.ImodulVyrobniPlan VratModulVyrobniPlan()
        {
            // Reads AspeVyrobniPlan, so the call creates the module when needed and signs the user
            // in.
            return AspeVyrobniPlan;
        }


        /// <summary>
        /// Vrátí modul pro dokumenty
        /// </summary>
        /// <returns></returns>
        public AspeServer.Interface.IDokumenty VratDokumenty()
        {
            return AspeDokumenty;
        }

        /// <summary>
        /// vrati modul pro Nelinearni rozpocet
        /// </summary>
        /// <returns></returns>
        public AspeServer.Interface.ImodulCiselnik VratModulNelinearnyRozp()
        {
            // Returns the AspeNelinearniRozp property typed as the general ImodulCiselnik
            // interface.
            return AspeNelinearniRozp;
        }

        /// <summary>
        /// vrati modul pro ciselnik pracovniku
        /// </summary>
        /// <returns></returns>
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikPracovnici()
        {
            // Returns the AspeCiselnikPracovnici property. UvolniModulCiselnikPracovnici works on
            // _CiselnikPracovnici.
            return AspeCiselnikPracovnici;
        }

        /// <summary>
        /// vrati modul pro ciselnik utvaru
        /// </summary>
        /// <returns></returns>
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikUtvary()
        {
            return AspeCiselnikUtvary;
        }

        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikDokumenty()
        {
            return AspeCiselnikDokumenty;
        }

        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikBanky()
        {
            return AspeCiselnikBanky;
        }

        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikBU()
        {
            return AspeCiselnikBU;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulAspeVELNEVIOUtvar()
        {
            return AspeVELNEVIOUtvar;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikKurzy()
        {
            return AspeCiselnikKurzy;
        }

        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikMeny()
        {
            return AspeCiselnikMeny;
        }


        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikMJ()
        {
            return AspeCiselnikMJ;
        }

        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikPartneri()
        {
            return AspeCiselnikPartneri;
        }


        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikPartneri_BU()
        {
            return AspeCiselnikPartneri_BU;
        }


        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikZeme()
        {
            return AspeCiselnikZeme;
        }


        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikZmenyAktivit()
        {
            return AspeCiselnikZmenyAktivit;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikKontOsoby()
        {
            return AspeCiselnikKontOsoby;
        }

        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikStavDily()
        {
            return AspeCiselnikStavDily;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikTypyZatrideni()
        {
            return AspeCiselnikTypyZatrideni;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikCPV()
        {
            return AspeCiselnikCPV;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikCZ_CPA()
        {
            return AspeCiselnikCZ_CPA;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikIkony()
        {
            return AspeCiselnikIkony;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikKategorie()
        {
            return AspeCiselnikKategorie;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikKriteria()
        {
            return AspeCiselnikKriteria;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikSvatky()
        {
            return AspeCiselnikSvatky;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikTypySubd()
        {
            return AspeCiselnikTypySubd;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikTypyUtvaru()
        {
            return AspeCiselnikTypyUtvaru;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikTypyUzlu()
        {
            return AspeCiselnikTypyUzlu;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikSrPol()
        {
            return AspeCiselnikSrPol;
        }
        /// <summary>
        /// Returns ImodulCiselnikSRSeznam, not ImodulCiselnik, so callers get that interface's
        /// members without a cast.
        /// </summary>
        public ImodulCiselnikSRSeznam VratModulCiselnikSrSeznam()
        {
            return AspeCiselnikSrSeznam;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikKVPKV()
        {
            return AspeCiselnikKVPKV;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikKVTypy()
        {
            return AspeCiselnikKVTypy;
        }
        /// <summary>
        /// Returns ImodulCiselnikKVSeznam, matching the narrower interface of the module behind
        /// AspeCiselnikKVSeznam.
        /// </summary>
        public ImodulCiselnikKVSeznam VratModulCiselnikKVSeznam()
        {
            return AspeCiselnikKVSeznam;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikSRTypy()
        {
            return AspeCiselnikSRTypy;
        }
        /// <summary>
        /// The method name says FazovaniOPD, but it reads the AspeCiselnikFazeOPD property.
        /// </summary>
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikFazovaniOPD()
        {
            return AspeCiselnikFazeOPD;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikFinZdroje()
        {
            return AspeCiselnikFinZdroje;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikIsprofond()
        {
            return AspeCiselnikIsprofond;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikPreruseni()
        {
            return AspeCiselnikPreruseni;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikVyrobniPlan()
        {
            return AspeCiselnikVyrobniPlan;
        }
        /// <summary>
        /// The method name says Vzorcu, while the property it reads is AspeCiselnikVzorce.
        /// </summary>
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikVzorcu()
        {
            return AspeCiselnikVzorce;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikOdpady()
        {
            return AspeCiselnikOdpady;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikSpecifikace()
        {
            return AspeCiselnikSpecifikace;
        }
        /// <summary>
        /// Returns ImodulCiselnikMonitoring from the code-list property, not from AspeMonitoring.
        /// </summary>
        public ImodulCiselnikMonitoring VratModulCiselnikMonitoring()
        {
            
            return AspeCiselnikMonitoring;
        }
        public ImodulCiselnikSPP VratModulCiselnikSPP()
        {
            return AspeCiselnikSPP;
        }
        public ImodulCiselnikRabatSkup VratModulCiselnikRabatSkup()
        {
            return AspeCiselnikRabatSkup;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikInflace()
        {
            return AspeCiselnikInflace;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikCZCC()
        {
            return AspeCiselnikCZCC;
        }

        /// <summary>
        /// Returns the AspeNabidky property typed as ImodulNabidky.
        /// </summary>
        public AspeServer.Interface.ImodulNabidky VratModulNabidky()
        {
            return AspeNabidky;
        }
        /// <summary>
        /// Returns the AspeSR property typed as ImodulSR.
        /// </summary>
        public AspeServer.Interface.ImodulSR VratModulSR()
        {
            return AspeSR;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikKZP()
        {
            return AspeCiselnikKZP;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikKategDod()
        {
            return AspeCiselnikKategDod;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikJKSO()
        {
            return AspeCiselnikJKSO;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikSkupinyZBV()
        {
            return AspeCiselnikSkupinyZBV;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikSkupinyZBVSZ()
        {
            return AspeCiselnikSkupinyZBVSZ;
        }
        /// <summary>
        /// Exposes the modulCiselnikIBRSKP instance held under the SKP names.
        /// </summary>
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikSKP()
        {
            return AspeCiselnikSKP;
        }
        public AspeServer.Interface.ImodulCiselnik VratModulCiselnikSKPSeznam()
        {
            return AspeCiselnikSKPSeznam;
        }
        #region Uvolneni modulu

        /// <summary>
        /// Releases one hold on a module and reports through the ref argument whether the module is
        /// gone. m comes back null only when no user remains signed in; otherwise it still points
        /// at the live instance. A null argument is left as it is.
        /// </summary>
        private void UvolniModul(ref Modul m)
        {
            if (m != null)
            {
                // Locks on the module itself rather than on this. Releases of different modules
                // therefore do not wait on each other or on the getters' lock(this).
                lock (m)
                {
                    // pokud je pocet otevrenych modulu 0, vse je v poradku a lze odhlsit
                    // modul a uvolnit cely modul z pamìti
                    if (m.SnizReferenci() == 0)
                    {
                        // SnizReferenci is called first and its result decides the sign-out. Only
                        // a result of exactly zero signs the current user out; a result of 1 or
                        // more goes straight on to the user-count check.
                        m.OdhlasAktualnihoUzivatele();
                    }

                    // pokud je to posledni uzivatel, tak muzu modul uzavrit a prislusny cast na server, jinak zustane byt na serveru dal
                    if (m.PocetPrihlasenychUzivatelu == 0)
                    {
                        // This check comes after the sign-out, so a sign-out done just above can
                        // bring the count to zero within the same call. With another user still
                        // signed in, the count stays above zero and the instance stays published
                        // and cached.
                        if (Switches.RemoteModul.Enabled)
                        {
                            // Only when RemoteModul is enabled is the instance unpublished from
                            // .NET remoting. This stops it from receiving further remote calls
                            // before the cache drops it.
                            RemotingServices.Disconnect(m);
                        }

                        // Clears only the caller's local copy passed by ref. The caller must then
                        // clear its own field, which is why each Uvolni method checks m
                        // afterwards.
                        m = null;
                    }
                }
            }
        }

        public void UvolniModulInvesticniZamer()
        {
            // UvolniModul can null only its ref argument, so _modulIZ is first copied into a Modul
            // local.
            Modul m = _modulIZ;
            UvolniModul(ref m);
            // The field is cleared only when the local came back null. For example, if
            // PocetPrihlasenychUzivatelu is still 1 after the release, m stays non-null and
            // _modulIZ keeps the module. Once the count is 0, the field is nulled and the next
            // AspeInvesticniZamer read builds a new instance.
            if (m == null)
                _modulIZ = null;
        }

        public void UvolniModulVyrobniPlan()
        {
            // Same release steps for _modulVyrobniPlan. A cleared field makes the next
            // AspeVyrobniPlan read construct a new modulVyrobniPlan.
            Modul m = _modulVyrobniPlan;
            UvolniModul(ref m);
            if (m == null)
                _modulVyrobniPlan = null;
        }
        public void UvolniDokumenty()
        {
            // Same release steps for _Dokumenty. The field survives while any user is still signed
            // into the module.
            Modul m = _Dokumenty;
            UvolniModul(ref m);
            if (m == null)
                _Dokumenty = null;
        }

        public void UvolniModulRealizace()
        {
            // Same release steps for _modulRealizace. The next AspeRealizace read after a clear
            // creates a new modulRealizace.
            Modul m = _modulRealizace;
            UvolniModul(ref m);
            if (m == null)
                _modulRealizace = null;
        }

        public void UvolniModulRozpocet()
        {
            // Same release steps, applied to _rozpocet.
            Modul m = _rozpocet;
            
            UvolniModul(ref m);
            if (m == null)
                _rozpocet = null;
        }
        public void UvolniModulAspe()
        {
            // Same release steps, applied to _aspe.
            Modul m = _aspe;
            UvolniModul(ref m);
            if (m == null)
                _aspe = null;
        }

        public void UvolniModulHarmonogram()
        {
            // Same release steps, applied to _harmonogram.
            Modul m = _harmonogram;
            UvolniModul(ref m);
            if (m == null)
                _harmonogram = null;
        }

        public void UvolniModulControlling()
        {
            // Releases _modulControling, the field filled by the AspeControling getter, even
            // though the method name spells Controlling.
            Modul m = _modulControling;
            UvolniModul(ref m);
            if (m == null)
                _modulControling = null;
        }

        public void UvolniModulMonitoring()
        {
            // Releases _modulMonitoring, not the code-list monitoring module in
            // _CiselnikMonitoring.
            Modul m = _modulMonitoring;
            UvolniModul(ref m);
            if (m == null)
                _modulMonitoring = null;
        }

        public void UvolniModulDZ()
        {
            // Same release steps, applied to _modulDZ.
            Modul m = _modulDZ;
            UvolniModul(ref m);
            if (m == null)
                _modulDZ = null;
        }

        public void UvolniModulDMS()
        {
            // Same release steps, applied to _dms.
            Modul m = _dms;
            UvolniModul(ref m);
            if (m == null)
                _dms = null;
        }

        public void UvolniModulWF()
        {
            // Same release steps, applied to _wf.
            Modul m = _wf;
            UvolniModul(ref m);
            if (m == null)
                _wf = null;
        }

        #endregion

        #region Ciselnik - uvolneni

        public void UvolniModulCiselnikPracovnici()
        {
            // Same release steps, applied to _CiselnikPracovnici.
            Modul m = _CiselnikPracovnici;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikPracovnici = null;
        }

        public void UvolniModulCiselnikUtvary()
        {
            // Same release steps, applied to _CiselnikUtvary.
            Modul m = _CiselnikUtvary;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikUtvary = null;
        }


        public void UvolniModulCiselnikDokumenty()
        {
            // Releases _CiselnikDokumenty, which is a separate field from the _Dokumenty handled
            // by UvolniDokumenty.
            Modul m = _CiselnikDokumenty;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikDokumenty = null;
        }

        public void UvolniModulCiselnikBanky()
        {
            // Same release steps, applied to _CiselnikBanky.
            Modul m = _CiselnikBanky;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikBanky = null;
        }

        public void UvolniModulCiselnikBU()
        {
            // Releases the module that the AspeCiselnikBU getter creates and signs into.
            Modul m = _CiselnikBU;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikBU = null;
        }
        public void UvolniModulCiselnikKurzy()
        {
            // Releases the module that the AspeCiselnikKurzy getter creates and signs into.
            Modul m = _CiselnikKurzy;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikKurzy = null;
        }

        public void UvolniModulCiselnikMeny()
        {
            // Releases the module that the AspeCiselnikMeny getter creates and signs into.
            Modul m = _CiselnikMeny;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikMeny = null;
        }

        public void UvolniModulCiselnikMJ()
        {
            // Releases the module that the AspeCiselnikMJ getter creates and signs into.
            Modul m = _CiselnikMJ;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikMJ = null;
        }

        public void UvolniModulCiselnikPartneri()
        {
            // Releases the module that the AspeCiselnikPartneri getter creates and signs into.
            Modul m = _CiselnikPartneri;
            UvolniModul(ref m);

            if (m == null)
                _CiselnikPartneri = null;
        }

        public void UvolniModulCiselnikPartneri_BU()
        {
            // Releases _CiselnikPartneri_BU independently of _CiselnikPartneri.
            Modul m = _CiselnikPartneri_BU;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikPartneri_BU = null;
        }


        public void UvolniModulCiselnikZeme()
        {
            // Releases the module that the AspeCiselnikZeme getter creates and signs into.
            Modul m = _CiselnikZeme;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikZeme = null;
        }


        public void UvolniModulCiselnikZmenyAktivit()
        {
            // Releases the module that the AspeCiselnikZmenyAktivit getter creates and signs into.
            Modul m = _CiselnikZmenyAktivit;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikZmenyAktivit = null;
        }

        public void UvolniModulCiselnikKontOsoby()
        {
            // Same release steps, applied to _CiselnikKontOsoby.
            Modul m = _CiselnikKontOsoby;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikKontOsoby = null;
        }

        public void UvolniModulCiselnikStavDily()
        {
            // Same release steps, applied to _CiselnikStavDily.
            Modul m = _CiselnikStavDily;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikStavDily = null;
        }

        public void UvolniModulCiselnikTypyZatrideni()
        {
            // Same release steps, applied to _CiselnikTypyZatrideni.
            Modul m = _CiselnikTypyZatrideni;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikTypyZatrideni = null;
        }
        public void UvolniModulCiselnikCPV()
        {
            // Same release steps, applied to _CiselnikCPV.
            Modul m = _CiselnikCPV;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikCPV = null;
        }
        public void UvolniModulCiselnikCZ_CPA()
        {
            // Same release steps, applied to _CiselnikCZ_CPA.
            Modul m = _CiselnikCZ_CPA;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikCZ_CPA = null;
        }
        public void UvolniModulCiselnikIkony()
        {
            // Same release steps, applied to _CiselnikIkony.
            Modul m = _CiselnikIkony;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikIkony = null;
        }
        public void UvolniModulCiselnikKategorie()
        {
            // Same release steps, applied to _CiselnikKategorie.
            Modul m = _CiselnikKategorie;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikKategorie = null;
        }
        public void UvolniModulCiselnikKriteria()
        {
            // Same release steps, applied to _CiselnikKriteria.
            Modul m = _CiselnikKriteria;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikKriteria = null;
        }
        public void UvolniModulCiselnikSvatky()
        {
            // Same release steps, applied to _CiselnikSvatky.
            Modul m = _CiselnikSvatky;
            UvolniModul(ref m);
            if (m == null)
                _CiselnikSvatky = null;
        }

        /// <summary>
        /// Pairs with the AspeCiselnikTypyUzlu getter. Every read of that property signs the
        /// user in, and this call takes one of those holds back.
        /// </summary>
        public void UvolniModulCiselnikTypyUzlu()
        {
            Modul m = _CiselnikTypyUzlu;
            UvolniModul(ref m);
            // Once the field is cleared, the next read of AspeCiselnikTypyUzlu constructs a new
            // modulCiselnikTypyUzlu. That read can be direct or through VratModulCiselnikTypyUzlu
            // or VratModulCiselnikTypyUzlu's callers.
            if (m == null)
                _CiselnikTypyUzlu = null;
        }
        #endregion
        // konec
    }
}
