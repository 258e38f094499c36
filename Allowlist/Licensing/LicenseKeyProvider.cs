using System;
using System.ComponentModel;

namespace Licensing
{
    /// <summary>
    /// Licence provider of the protected classes ([LicenseProvider(typeof(LicenseKeyProvider))]):
    /// LicenseManager.Validate asks it for a licence of the class. A licence needs the key saved for
    /// the class in the licence context (the application's compiled .licenses resource). The
    /// vendor's verification of such a key is not part of this code, so no key passes here: every
    /// request is refused, and Validate throws LicenseException. No key is made or accepted.
    /// </summary>
    public class LicenseKeyProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            string key = context == null ? null : context.GetSavedLicenseKey(type, null);
            if (allowExceptions)
            {
                throw new LicenseException(type, instance, key == null
                    ? "No licence key was found for " + type.FullName + "."
                    : "The licence key for " + type.FullName + " cannot be verified.");
            }
            return null;
        }
    }
}
