/*
 * Three explicit values, 0 to 2, for all, some or no children.
 */
namespace DralaRo
{
    public enum ChildSelection
    {
        All = 0,
        Some = 1,
        None = 2
    }
}
