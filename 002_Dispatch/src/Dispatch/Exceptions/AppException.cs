namespace Dispatch.Exceptions
{
    /// <summary>
    /// A failure the user is told about: its message is shown as it is.
    /// </summary>
    public class AppException : ApplicationException
    {
        public AppException(string message)
            : base(message)
        {
        }
    }
}
