namespace com.game.core
{
    /// <summary>
    /// A message to or from the server: pid() names it, serialize() gives the bytes that go out.
    /// </summary>
    public interface IPacket
    {
        string pid();

        void PutValue(string key, object value);

        byte[] serialize();
    }
}
