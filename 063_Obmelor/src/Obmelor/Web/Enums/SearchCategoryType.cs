/*
 * Lists the kinds of value a search category can hold.
 */
using System;

namespace Obmelor.Web.Enums
{
    public enum SearchCategoryType
    {
        /// <summary>
        /// Implicitly numbered, so Text is 0 and Boolean is 3.
        /// </summary>
        Text,
        Date,
        Numeric,
        Boolean
    }
}
