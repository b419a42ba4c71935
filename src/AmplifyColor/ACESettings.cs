/*
 * Defines two enums with explicit values, one choosing a quality tier and one choosing a
 * tonemapping curve.
 */
namespace AmplifyColor
{
    public enum Quality
    {
        Mobile = 0,
        Standard = 1
    }

    public enum Tonemapping
    {
        Disabled = 0,
        Photographic = 1,
        FilmicHable = 2,
        FilmicACES = 3
    }
}
