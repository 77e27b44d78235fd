namespace com.avalon.constant
{
    /// <summary>
    /// Sender kind of a message, kept in Player.Type: a player built from server data has 0, the
    /// system sender is Player.newInstanc(2).
    /// </summary>
    public enum PlayerType
    {
        Normal = 0,
        Bot = 1,
        System = 2
    }
}
