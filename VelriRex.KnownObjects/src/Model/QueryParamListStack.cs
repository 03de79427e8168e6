using System.Collections.Generic;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// A pool of parameter lists for callers that build one per event: Dequeue hands out an empty
    /// list, Enqueue takes it back once the call that used it has returned.
    /// </summary>
    public static class QueryParamListStack
    {
        private static readonly Stack<QueryParamList> _lists = new Stack<QueryParamList>();

        public static QueryParamList DequeueQueryParamList()
        {
            lock (_lists)
            {
                return _lists.Count > 0 ? _lists.Pop() : new QueryParamList();
            }
        }

        public static void EnqueueQueryParamList(QueryParamList list)
        {
            if (list == null) return;
            list.Clear();
            lock (_lists)
            {
                _lists.Push(list);
            }
        }
    }
}
