using System.Collections.Generic;

namespace PayexpDAL
{
    /// <summary>
    /// Orders StaticList items by ListItemValue, for use with List.Sort or similar sorting calls.
    /// </summary>
    public class SortStaticList : IComparer<StaticList>
    {
        /// <summary>
        /// A null x, or a null ListItemValue on x, throws NullReferenceException.
        /// </summary>
        public int Compare(StaticList x, StaticList y)
        {
            //returns a number indicating whether the first object should precede, 
            //follow, or appear in the same position as the second object in the sort order

            return x.ListItemValue.CompareTo(y.ListItemValue);
        }
    }
}
