namespace Alnelia.Framework
{
    /// <summary>
    /// Result envelope: returncode 0 is success and 1 failure, message the error text and result
    /// the payload. Web API replies are read into it as JSON.
    /// </summary>
    public class BaseModel<T>
    {
        public int returncode { get; set; }
        public string message { get; set; }
        public T result { get; set; }
    }
}
