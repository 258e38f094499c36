/*
 * Price conversions that pass one total by ref, so the method may change it, and return or output
 * the other; Reset takes an IVarianta.
 */
namespace AspeServer.Interface
{
    public interface IPocitadloOdhadovadloCen
    {
        decimal ZjistiHodnotuPKVNaZakladeOC(object obj_k_typ_pkv, ref decimal KonOC, out decimal KonNC);
        decimal ZjistiHodnotuPKVNaZakladeNC(object obj_k_typ_pkv, ref decimal KonNC, out decimal KonOC);
        decimal VratNCvPrimychCenach(ref decimal KonOC);
        decimal VratOCvPrimychCenach(ref decimal KonNC);
        void Reset(IVarianta var);
    }
}
