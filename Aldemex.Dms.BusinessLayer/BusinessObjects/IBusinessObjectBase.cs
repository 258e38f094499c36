/*
 * Contract for business objects that can check their own state through Validate.
 */
namespace Aldemex.Dms.BusinessLayer.BusinessObjects {
    public interface IBusinessObjectBase {

        bool Validate();

    }
}
