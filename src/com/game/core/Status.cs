namespace com.game.core
{
    public static class Status
    {
        /// <summary>
        /// The result code of a reply that succeeded.
        /// </summary>
        public const int SUCCESS = 0;
    }
}
