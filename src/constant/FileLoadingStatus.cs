namespace com.avalon.constant
{
    /// <summary>
    /// Download status of an asset bundle as kept in the "s" column of the assetbundle table.
    /// </summary>
    public enum FileLoadingStatus
    {
        corrupt = 0,
        complete = 1,
        processing = 2
    }
}
