/*
 * Validation rule that passes a password of at least eight characters with an uppercase letter and
 * a digit, so Passw0rd passes while password1 fails for lacking an uppercase letter.
 */
using System;
using System.Linq;

namespace Torretec.Common.Validations
{
    public class IsPasswordValid<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            try
            {
                if (value == null) return false;

                var str = value as string;
                if (str.Length >= 8 && str.Any(char.IsUpper) && str.Any(char.IsDigit)) return true;

                return false;
            }
            catch (FormatException e)
            {
                return false;
            }
        }
    }
}
