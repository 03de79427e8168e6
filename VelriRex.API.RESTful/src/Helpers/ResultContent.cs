namespace VelriRex.API.RESTful.Helpers
{
    /// <summary>
    /// Wraps a value (a number, a flag or a text) so that a route answers a JSON object, e.g. {"result":0}.
    /// </summary>
    public class ResultContent<T>
    {
        public ResultContent(T content)
        {
            result = content;
        }

        public T result { get; private set; }
    }
}
