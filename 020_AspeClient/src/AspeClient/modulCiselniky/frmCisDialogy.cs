// Dialogy číselníků otevírané z menu hlavního okna a z modulů: každý nese jednu stránku
// číselníku (pole pgs…1, jak je volající čtou) přes celou plochu; viz frmCisBase.
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Partneři“ (stránka pgsCisPartneri).</summary>
    public class frmCisPartneri : frmCisBase
    {
        public pgsCisPartneri pgsCisPartneri1;

        public frmCisPartneri()
        {
            this.pgsCisPartneri1 = new pgsCisPartneri();
            VlozStranku(this.pgsCisPartneri1, "pgsCisPartneri1", "Partneři");
            this.Name = "frmCisPartneri";
        }
    }

    /// <summary>Dialog číselníku „Bankovní účty partnerů“ (stránka pgsCisPartneriBU).</summary>
    public class frmCisPartneriBU : frmCisBase
    {
        public pgsCisPartneriBU pgsCisPartneriBU1;

        public frmCisPartneriBU()
        {
            this.pgsCisPartneriBU1 = new pgsCisPartneriBU();
            VlozStranku(this.pgsCisPartneriBU1, "pgsCisPartneriBU1", "Bankovní účty partnerů");
            this.Name = "frmCisPartneriBU";
        }
    }

    /// <summary>Dialog číselníku „Kontaktní osoby partnerů“ (stránka pgsCisPartneriKO).</summary>
    public class frmCisPartneriKO : frmCisBase
    {
        public pgsCisPartneriKO pgsCisPartneriKO1;

        public frmCisPartneriKO()
        {
            this.pgsCisPartneriKO1 = new pgsCisPartneriKO();
            VlozStranku(this.pgsCisPartneriKO1, "pgsCisPartneriKO1", "Kontaktní osoby partnerů");
            this.Name = "frmCisPartneriKO";
        }
    }

    /// <summary>Dialog číselníku „Bankovní účty“ (stránka pgsCisBU).</summary>
    public class frmCisBU : frmCisBase
    {
        public pgsCisBU pgsCisBU1;

        public frmCisBU()
        {
            this.pgsCisBU1 = new pgsCisBU();
            VlozStranku(this.pgsCisBU1, "pgsCisBU1", "Bankovní účty");
            this.Name = "frmCisBU";
        }
    }

    /// <summary>Dialog číselníku „Kódy bank“ (stránka pgsCisBanky).</summary>
    public class frmCisBanky : frmCisBase
    {
        public pgsCisBanky pgsCisBanky1;

        public frmCisBanky()
        {
            this.pgsCisBanky1 = new pgsCisBanky();
            VlozStranku(this.pgsCisBanky1, "pgsCisBanky1", "Kódy bank");
            this.Name = "frmCisBanky";
        }
    }

    /// <summary>Dialog číselníku „Měny“ (stránka pgsCisMeny).</summary>
    public class frmCisMeny : frmCisBase
    {
        public pgsCisMeny pgsCisMeny1;

        public frmCisMeny()
        {
            this.pgsCisMeny1 = new pgsCisMeny();
            VlozStranku(this.pgsCisMeny1, "pgsCisMeny1", "Měny");
            this.Name = "frmCisMeny";
        }
    }

    /// <summary>Dialog číselníku „Kurzy“ (stránka pgsCisKurzy).</summary>
    public class frmCisKurzy : frmCisBase
    {
        public pgsCisKurzy pgsCisKurzy1;

        public frmCisKurzy()
        {
            this.pgsCisKurzy1 = new pgsCisKurzy();
            VlozStranku(this.pgsCisKurzy1, "pgsCisKurzy1", "Kurzy");
            this.Name = "frmCisKurzy";
        }
    }

    /// <summary>Dialog číselníku „Inflace“ (stránka pgsCisInflace).</summary>
    public class frmCisInflace : frmCisBase
    {
        public pgsCisInflace pgsCisInflace1;

        public frmCisInflace()
        {
            this.pgsCisInflace1 = new pgsCisInflace();
            VlozStranku(this.pgsCisInflace1, "pgsCisInflace1", "Inflace");
            this.Name = "frmCisInflace";
        }
    }

    /// <summary>Dialog číselníku „Země“ (stránka pgsCisZeme).</summary>
    public class frmCisZeme : frmCisBase
    {
        public pgsCisZeme pgsCisZeme1;

        public frmCisZeme()
        {
            this.pgsCisZeme1 = new pgsCisZeme();
            VlozStranku(this.pgsCisZeme1, "pgsCisZeme1", "Země");
            this.Name = "frmCisZeme";
        }
    }

    /// <summary>Dialog číselníku „Ikony“ (stránka pgsCisIkony).</summary>
    public class frmCisIkony : frmCisBase
    {
        public pgsCisIkony pgsCisIkony1;

        public frmCisIkony()
        {
            this.pgsCisIkony1 = new pgsCisIkony();
            VlozStranku(this.pgsCisIkony1, "pgsCisIkony1", "Ikony");
            this.Name = "frmCisIkony";
        }
    }

    /// <summary>Dialog číselníku „Stavební díly“ (stránka pgsCisStavDily).</summary>
    public class frmCisStavDily : frmCisBase
    {
        public pgsCisStavDily pgsCisStavDily1;

        public frmCisStavDily()
        {
            this.pgsCisStavDily1 = new pgsCisStavDily();
            VlozStranku(this.pgsCisStavDily1, "pgsCisStavDily1", "Stavební díly");
            this.Name = "frmCisStavDily";
        }
    }

    /// <summary>Dialog číselníku „Typy subdodávek“ (stránka pgsCisTypSubd).</summary>
    public class frmCisTypSubd : frmCisBase
    {
        public pgsCisTypSubd pgsCisStavDily1;

        public frmCisTypSubd()
        {
            this.pgsCisStavDily1 = new pgsCisTypSubd();
            VlozStranku(this.pgsCisStavDily1, "pgsCisStavDily1", "Typy subdodávek");
            this.Name = "frmCisTypSubd";
        }
    }

    /// <summary>Dialog číselníku „Typy útvarů“ (stránka pgsCisTypyUtvaru).</summary>
    public class frmCisTypyUtvaru : frmCisBase
    {
        public pgsCisTypyUtvaru pgsCisTypyUtvaru1;

        public frmCisTypyUtvaru()
        {
            this.pgsCisTypyUtvaru1 = new pgsCisTypyUtvaru();
            VlozStranku(this.pgsCisTypyUtvaru1, "pgsCisTypyUtvaru1", "Typy útvarů");
            this.Name = "frmCisTypyUtvaru";
        }
    }

    /// <summary>Dialog číselníku „Měrné jednotky“ (stránka pgsCisMJ).</summary>
    public class frmCisMJ : frmCisBase
    {
        public pgsCisMJ pgsCisMJ1;

        public frmCisMJ()
        {
            this.pgsCisMJ1 = new pgsCisMJ();
            VlozStranku(this.pgsCisMJ1, "pgsCisMJ1", "Měrné jednotky");
            this.Name = "frmCisMJ";
        }
    }

    /// <summary>Dialog číselníku „CPV“ (stránka pgsCisCPV).</summary>
    public class frmCisCPV : frmCisBase
    {
        public pgsCisCPV pgsCisCPV1;

        public frmCisCPV()
        {
            this.pgsCisCPV1 = new pgsCisCPV();
            VlozStranku(this.pgsCisCPV1, "pgsCisCPV1", "CPV");
            this.Name = "frmCisCPV";
        }
    }

    /// <summary>Dialog číselníku „CZ-CPA“ (stránka pgsCisCZ_CPA).</summary>
    public class frmCisCZ_CPA : frmCisBase
    {
        public pgsCisCZ_CPA pgsCisCZ_CPA1;

        public frmCisCZ_CPA()
        {
            this.pgsCisCZ_CPA1 = new pgsCisCZ_CPA();
            VlozStranku(this.pgsCisCZ_CPA1, "pgsCisCZ_CPA1", "CZ-CPA");
            this.Name = "frmCisCZ_CPA";
        }
    }

    /// <summary>Dialog číselníku „JKSO“ (stránka pgsCisJKSO).</summary>
    public class frmCisJKSO : frmCisBase
    {
        public pgsCisJKSO pgsCisJKSO1;

        public frmCisJKSO()
        {
            this.pgsCisJKSO1 = new pgsCisJKSO();
            VlozStranku(this.pgsCisJKSO1, "pgsCisJKSO1", "JKSO");
            this.Name = "frmCisJKSO";
        }
    }

    /// <summary>Dialog číselníku „Specifikace“ (stránka pgsSpecifikace).</summary>
    public class frmSpecifikace : frmCisBase
    {
        public pgsSpecifikace pgsSpecifikace1;

        public frmSpecifikace()
        {
            this.pgsSpecifikace1 = new pgsSpecifikace();
            VlozStranku(this.pgsSpecifikace1, "pgsSpecifikace1", "Specifikace");
            this.Name = "frmSpecifikace";
        }
    }

    /// <summary>Dialog číselníku „Kategorie dodatků“ (stránka pgsCisKategDod).</summary>
    public class frmCisKategDod : frmCisBase
    {
        public pgsCisKategDod pgsCisKategDod;

        public frmCisKategDod()
        {
            this.pgsCisKategDod = new pgsCisKategDod();
            VlozStranku(this.pgsCisKategDod, "pgsCisKategDod", "Kategorie dodatků");
            this.Name = "frmCisKategDod";
        }
    }

    /// <summary>Dialog číselníku „Kategorie“ (stránka pgsCisKategorie).</summary>
    public class frmCisKategorie : frmCisBase
    {
        public pgsCisKategorie pgsCisKategorie1;

        public frmCisKategorie()
        {
            this.pgsCisKategorie1 = new pgsCisKategorie();
            VlozStranku(this.pgsCisKategorie1, "pgsCisKategorie1", "Kategorie");
            this.Name = "frmCisKategorie";
        }
    }

    /// <summary>Dialog číselníku „Typy zatřídění“ (stránka pgsCisTypyZatrideni).</summary>
    public class frmCisTypyZatrideni : frmCisBase
    {
        public pgsCisTypyZatrideni pgsCisTypyZatrideni1;

        public frmCisTypyZatrideni()
        {
            this.pgsCisTypyZatrideni1 = new pgsCisTypyZatrideni();
            VlozStranku(this.pgsCisTypyZatrideni1, "pgsCisTypyZatrideni1", "Typy zatřídění");
            this.Name = "frmCisTypyZatrideni";
        }
    }

    /// <summary>Dialog číselníku „Seznam matric“ (stránka pgsCisPKV2).</summary>
    public class frmCisPKV : frmCisBase
    {
        public pgsCisPKV2 pgsCisPKV1;

        public frmCisPKV()
        {
            this.pgsCisPKV1 = new pgsCisPKV2();
            VlozStranku(this.pgsCisPKV1, "pgsCisPKV1", "Seznam matric");
            this.Name = "frmCisPKV";
        }
    }

    /// <summary>Dialog číselníku „Seznam položek“ (stránka pgsCisKVTypy).</summary>
    public class frmCisKVTypy : frmCisBase
    {
        public pgsCisKVTypy pgsCisKVTypy1;

        public frmCisKVTypy()
        {
            this.pgsCisKVTypy1 = new pgsCisKVTypy();
            VlozStranku(this.pgsCisKVTypy1, "pgsCisKVTypy1", "Seznam položek");
            this.Name = "frmCisKVTypy";
        }
    }

    /// <summary>Dialog číselníku „Seznam položek SR“ (stránka pgsCisSRTypy).</summary>
    public class frmCisSRTypy : frmCisBase
    {
        public pgsCisSRTypy pgsCisSRTypy1;

        public frmCisSRTypy()
        {
            this.pgsCisSRTypy1 = new pgsCisSRTypy();
            VlozStranku(this.pgsCisSRTypy1, "pgsCisSRTypy1", "Seznam položek SR");
            this.Name = "frmCisSRTypy";
        }
    }

    /// <summary>Dialog číselníku „Matrice SR“ (stránka pgsCisSR).</summary>
    public class frmCisSR : frmCisBase
    {
        public pgsCisSR pgsCisSR1;

        public frmCisSR()
        {
            this.pgsCisSR1 = new pgsCisSR();
            VlozStranku(this.pgsCisSR1, "pgsCisSR1", "Matrice SR");
            this.Name = "frmCisSR";
        }
    }

    /// <summary>Dialog číselníku „Monitoring“ (stránka pgsCisMonitoring).</summary>
    public class frmCisMonitoring : frmCisBase
    {
        public pgsCisMonitoring pgsCisMonitoring1;

        public frmCisMonitoring()
        {
            this.pgsCisMonitoring1 = new pgsCisMonitoring();
            VlozStranku(this.pgsCisMonitoring1, "pgsCisMonitoring1", "Monitoring");
            this.Name = "frmCisMonitoring";
        }
    }

    /// <summary>Dialog číselníku „Odpady“ (stránka pgsCisOdpady).</summary>
    public class frmCisOdpady : frmCisBase
    {
        public pgsCisOdpady pgsCisOdpady2;

        public frmCisOdpady()
        {
            this.pgsCisOdpady2 = new pgsCisOdpady();
            VlozStranku(this.pgsCisOdpady2, "pgsCisOdpady2", "Odpady");
            this.Name = "frmCisOdpady";
        }
    }

    /// <summary>Dialog číselníku „Skupiny ZBV“ (stránka pgsCisSkupinyZBV).</summary>
    public class frmCisSkupinyZBV : frmCisBase
    {
        public pgsCisSkupinyZBV pgsCisSkupinyZBV1;

        public frmCisSkupinyZBV()
        {
            this.pgsCisSkupinyZBV1 = new pgsCisSkupinyZBV();
            VlozStranku(this.pgsCisSkupinyZBV1, "pgsCisSkupinyZBV1", "Skupiny ZBV");
            this.Name = "frmCisSkupinyZBV";
        }
    }

    /// <summary>Dialog číselníku „Skupiny ZBV SZ“ (stránka pgsCisSkupinyZBVSZ).</summary>
    public class frmCisSkupinyZBVSZ : frmCisBase
    {
        public pgsCisSkupinyZBVSZ pgsCisSkupinyZBVSZ1;

        public frmCisSkupinyZBVSZ()
        {
            this.pgsCisSkupinyZBVSZ1 = new pgsCisSkupinyZBVSZ();
            VlozStranku(this.pgsCisSkupinyZBVSZ1, "pgsCisSkupinyZBVSZ1", "Skupiny ZBV SZ");
            this.Name = "frmCisSkupinyZBVSZ";
        }
    }

    /// <summary>Dialog číselníku „SPP“ (stránka pgsCisSPP).</summary>
    public class frmCisSPP : frmCisBase
    {
        public pgsCisSPP pgsCisSPP1;

        public frmCisSPP()
        {
            this.pgsCisSPP1 = new pgsCisSPP();
            VlozStranku(this.pgsCisSPP1, "pgsCisSPP1", "SPP");
            this.Name = "frmCisSPP";
        }
    }

    /// <summary>Dialog číselníku „SKP“ (stránka pgsCisSKP).</summary>
    public class frmCisSKP : frmCisBase
    {
        public pgsCisSKP pgsCisSKP1;

        public frmCisSKP()
        {
            this.pgsCisSKP1 = new pgsCisSKP();
            VlozStranku(this.pgsCisSKP1, "pgsCisSKP1", "SKP");
            this.Name = "frmCisSKP";
        }
    }

    /// <summary>Dialog číselníku „Pracovníci“ (stránka pgsCisPrac).</summary>
    public class frmCisPracovnici : frmCisBase
    {
        public pgsCisPrac pgsCisPrac1;

        public frmCisPracovnici()
        {
            this.pgsCisPrac1 = new pgsCisPrac();
            VlozStranku(this.pgsCisPrac1, "pgsCisPrac1", "Pracovníci");
            this.Name = "frmCisPracovnici";
        }
    }

    /// <summary>Dialog číselníku „Marže a rabaty“ (stránka pgsCisMarzeRabat).</summary>
    public class frmCisMarzeRabat : frmCisBase
    {
        public pgsCisMarzeRabat pgsCisMarzeRabat1;

        public frmCisMarzeRabat()
        {
            this.pgsCisMarzeRabat1 = new pgsCisMarzeRabat();
            VlozStranku(this.pgsCisMarzeRabat1, "pgsCisMarzeRabat1", "Marže a rabaty");
            this.Name = "frmCisMarzeRabat";
        }
    }

    /// <summary>Dialog číselníku „Výrobní plán“ (stránka pgsCisVyrobniPlan).</summary>
    public class frmCisVyrobniPlan : frmCisBase
    {
        public pgsCisVyrobniPlan pgsCisVyrobniPlan1;

        public frmCisVyrobniPlan()
        {
            this.pgsCisVyrobniPlan1 = new pgsCisVyrobniPlan();
            VlozStranku(this.pgsCisVyrobniPlan1, "pgsCisVyrobniPlan1", "Výrobní plán");
            this.Name = "frmCisVyrobniPlan";
        }
    }

    /// <summary>Dialog číselníku „Fázování OPD“ (stránka pgsCisFazovaniOPD).</summary>
    public class frmCisFazovaniOPD : frmCisBase
    {
        public pgsCisFazovaniOPD pgsCisFazovaniOPD1;

        public frmCisFazovaniOPD()
        {
            this.pgsCisFazovaniOPD1 = new pgsCisFazovaniOPD();
            VlozStranku(this.pgsCisFazovaniOPD1, "pgsCisFazovaniOPD1", "Fázování OPD");
            this.Name = "frmCisFazovaniOPD";
        }
    }
}

namespace AspeClient.modulCiselniky._Midavo.FinZdroje
{
    /// <summary>Dialog číselníku „Finanční zdroje“ (stránka pgsCisFinZdroje).</summary>
    public class frmCisFinZdroje : frmCisBase
    {
        public pgsCisFinZdroje pgsCisFinZdroje1;

        public frmCisFinZdroje()
        {
            this.pgsCisFinZdroje1 = new pgsCisFinZdroje();
            VlozStranku(this.pgsCisFinZdroje1, "pgsCisFinZdroje1", "Finanční zdroje");
            this.Name = "frmCisFinZdroje";
        }
    }
}
