/*
 * IRstrom and IPrvek node that builds default data, creates a new item from a DataSet, and moves a
 * milestone by code to a date.
 */
using System.Data;
using System;
using System.Collections;

namespace AspeServer.Interface
{
    public interface IMilnik : IRstrom, IPrvek
    {
        DataSet DefaultNoveUdaje(bool onlyBaseTab, int kod_r_strom, int k_predch_r_strom);
        DataSet VytvorNovouPolozku(DataSet ds);
        ArrayList PresunMilnik(int kod, DateTime datum);
        ArrayList PresunMilnik2(int kod, DateTime datum);
    }
}
