namespace com.avalon.constant
{
    /// <summary>
    /// Prize kind of a sign-in reward; type 0 is gold, any other is diamonds.
    /// </summary>
    public enum QueryPrizeType
    {
        TYPE_COIN = 0
    }
}
