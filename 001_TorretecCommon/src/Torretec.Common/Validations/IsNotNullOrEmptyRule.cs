/*
 * Validation rule that fails on null, empty or whitespace strings, and on any value that isn't a
 * string.
 */
using System;

namespace Torretec.Common.Validations
{
    public class IsNotNullOrEmptyRule<T> : IValidationRule<T>

    {
        public string ValidationMessage { get; set; }



        public bool Check(T value)
        {

            if (value == null) return false;



            return !String.IsNullOrWhiteSpace(value as String);

        }

    }
}
