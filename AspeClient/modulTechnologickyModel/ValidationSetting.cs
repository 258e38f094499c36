using System.Collections.Generic;

namespace modulTechnologickyModel
{
    /// <summary>
    /// Pravidlo kontroly vlastnosti DTO (DtoDataBaseValidate.Validation): jméno vlastnosti, jméno validátoru
    /// (StringEmptyValidator, ObjectIsNullValidator, …CompareValidator), zpráva při chybě a parametry validátoru
    /// (CompareType, Value2, …) jako dvojice klíč–hodnota.
    /// </summary>
    public class ValidationSetting
    {
        public string PropertyName { get; set; }
        public string ValidatorName { get; set; }
        public string Message { get; set; }
        public List<KeyValuePair<string, string>> Param { get; set; } = new List<KeyValuePair<string, string>>();
    }

    public static class StringEmptyValidator
    {
        /// <summary>Chyba u null, prázdného textu nebo textu jen z mezer.</summary>
        public static string Validate(string value, string message)
        {
            if (string.IsNullOrWhiteSpace(value))
                return message;
            return null;
        }
    }
}
