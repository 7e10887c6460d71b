/*
 * Four values, implicitly 0 to 3, from LargeImage down to SwatchImage.
 */
namespace DralaRo
{
    public enum ImageSize
    {
        LargeImage,
        MediumImage,
        SmallImage,
        SwatchImage
    }
}
