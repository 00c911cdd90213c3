namespace AutoCopier
{
    /// <summary>
    /// ASC is zero, so default(SortDirection) is ASC.
    /// </summary>
    public enum SortDirection
    {
        ASC,
        DESC
    }
}
