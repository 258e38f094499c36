/*
 * Runs data-annotation validation over a DTO and appends each failure to the caller's collection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace Aldemex.Dms.Shared {
    public static class DataValidator {
        public static bool ValidateDto(DtoBase dto, ICollection<ValidationResult> validationResults) {
            // A null DTO counts as valid and adds no results.
            if (dto == null)
                return true;

            var vc = new ValidationContext(dto);
            // True checks every annotation, not only Required.
            bool isValid = Validator.TryValidateObject(dto, vc, validationResults, true);
            return isValid;
        }
    }
}
