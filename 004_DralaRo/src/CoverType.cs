/*
 * Five cover types with explicit values 0 to 4, Unknown last at 4.
 */
namespace DralaRo
{
    public enum CoverType
    {
        Front = 0,
        Back = 1,
        Inlay = 2,
        CD = 3,
        Unknown = 4
    }
}
