namespace com.game.core
{
    public static class Constants
    {
        /// <summary>
        /// The key of the result code in a reply packet.
        /// </summary>
        public const string CODE = "code";
    }
}
