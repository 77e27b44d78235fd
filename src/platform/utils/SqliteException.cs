/*
 * Exception type that carries only a message.
 */
namespace com.avalon.platform.utils
{
    public class SqliteException : System.Exception
    {
        public SqliteException(string message) : base(message)
        {
        }
    }
}
