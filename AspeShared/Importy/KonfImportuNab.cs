/*
 * Carries the settings for an offer import in public fields and is marked serializable. The
 * constructor creates sl_mj empty, while sl_partneri stays null until a caller sets it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using AspeSdilene.Enums;

namespace AspeShared.Importy
{
    [System.Serializable]
    public class KonfImportuNab
    {
        public string znacka;
        public string nazev;
        public object KodExUtvaru;
        public TypCeny_Varianta typ_var;
        public TYP_UZLU typ_uzlu_volano;
        public object kod_uzlu_volano;
        public int k_kv;
        public int k_sr;
        public bool NCcenouSubd = false;
        public SortedList sl_mj;
        public SortedList sl_partneri;
        public bool FixCeny;
        public KonfImportuNab()
        {
            sl_mj = new SortedList();
        }
    }
}
