namespace AutoCopier
{
    /// <summary>
    /// Asc is zero, so default(SortDirection) is Asc.
    /// </summary>
    public enum SortDirection
    {
        Asc,
        Desc
    }
}
