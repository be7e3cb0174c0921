/*
 * Validation rule that accepts a value when System.Net.Mail.MailAddress can parse it as an
 * address.
 */
using System;
using System.Net.Mail;

namespace Torretec.Common.Validations
{
    public class IsValidEmailRule<T> : IValidationRule<T>

    {
        public string ValidationMessage { get; set; }



        public bool Check(T value)
        {

            try

            {
                if (value == null) return false;


                // MailAddress throws ArgumentException for null or empty input, which includes a
                // non-string value, and FormatException for text such as abc.
                var r = new MailAddress(value as string);

                return true;

            }

            catch (ArgumentException)
            {
                return false;
            }
            catch (FormatException e)

            {

                return false;

            }



        }

    }
}
