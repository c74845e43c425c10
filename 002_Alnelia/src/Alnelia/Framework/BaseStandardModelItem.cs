using System.Collections.Generic;

namespace Alnelia.Framework
{
    /// <summary>
    /// One page of a paged list: pageindex is the 1-based page asked for, pagecount the page size,
    /// rowcount the number of matches across all pages and list the items of this page.
    /// </summary>
    public class BaseStandardModelItem<T>
    {
        public BaseStandardModelItem()
        {
            // An empty page has an empty list rather than null.
            list = new List<T>();
        }

        public int pageindex { get; set; }
        public int pagecount { get; set; }
        public int rowcount { get; set; }
        public List<T> list { get; set; }
    }
}
