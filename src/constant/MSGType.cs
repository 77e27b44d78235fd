namespace com.avalon.constant
{
    /// <summary>
    /// Kind of a line in the room's message list (Room.addMsg, TextAreaMediator).
    /// </summary>
    public enum MSGType
    {
        PLAYER,
        SYSTEM,
        MISSION_RESULT,
        KAIHUANG
    }
}
