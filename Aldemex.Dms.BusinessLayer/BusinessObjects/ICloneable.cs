/*
 * Contract for objects that produce a copy of themselves through Clone.
 */
namespace Aldemex.Dms.BusinessLayer.BusinessObjects {
    public interface ICloneable {

        object Clone();

    }
}
