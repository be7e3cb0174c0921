using System;
using System.Collections.Generic;

namespace MobileRepo.ViewModels
{
    public class SearchParams
    {
        public List<PropertyFilters> Filters { get; set; }
        public List<string> SelectedColumns { get; set; }
        public int StartCount { get; set; }
        public int PageSize { get; set; }
        public PropertySort Sort { get; set; }
    }

    public class PropertySort
    {
        public string Key { get; set; }
        public int Type { get; set; }
    }

    /// <summary>
    /// The name is plural yet the class holds one filter, and PropertyFilter holds a list of them.
    /// </summary>
    public class PropertyFilters
    {
        public string ColumnName { get; set; }
        public string FilterValue { get; set; }
        /// <summary>
        /// The way parent filters will relate to the other parent filters
        /// </summary>
        public int WhereFilterType { get; set; } = 1; //AndOR Enum
        public ValueType ValueType { get; set; }
        /// <summary>
        /// A filter built without setting this compares with Equals.
        /// </summary>
        public WhereExpressionType WhereExpressionType { get; set; } = WhereExpressionType.Equals;
    }

    public class PropertyFilter
    {
        /// <summary>
        /// The child property filters, since the SQL query should be structured like this:
        /// AND ([Filter Property 1] <<Where X>> [Filter Property 2] <</Where X>>)
        /// Child and Parent where filter expressions should envelope the child atlerations
        /// </summary>
        public List<PropertyFilters> filters { get; set; }
    }

    public class FilterReadable
    {
        public string FilterType { get; set; }
        public string Param { get; set; }
        public string Value { get; set; }
        public string WhereExpressionType { get; set; }
    }
}
