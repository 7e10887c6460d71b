namespace A
{
    /// <summary>
    /// The program's hidden string table is not part of this source: each entry reads as a
    /// placeholder made from its number.
    /// </summary>
    internal static class FC
    {
        internal static string A(int id)
        {
            return "#" + id;
        }
    }
}
