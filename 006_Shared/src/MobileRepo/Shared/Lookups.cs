/*
 * Declares enums for value kinds and filter comparison operators, plus Lookup, which pairs a Guid
 * with description text.
 */
using System;
using System.Linq;

namespace MobileRepo.ViewModels
{
    public enum ValueType : byte
    {
        String = 0, Date = 1, DateTime = 2, Bool = 3, Int = 4, Double = 5
    }

    public enum WhereExpressionType : byte
    {
        Contains = 1, Equals, GreaterThanOrEqual, LessThanOrEqual,
        /// <summary>
        /// The aliases share the values 2, 3 and 4. And continues from LessThanOrEqualTo, which is
        /// 4, so And is 5 and AndAlso is 6.
        /// </summary>
        Equal = Equals, GreaterThanOrEqualTo = GreaterThanOrEqual, LessThanOrEqualTo = LessThanOrEqual, And, AndAlso
    }

}

namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    public class Lookup
    {

        public Guid Id { get; set; }
        public string Description { get; set; }
    }

}
