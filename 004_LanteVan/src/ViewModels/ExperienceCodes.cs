/*
 * Single-letter codes numbered 0 to 3 in order; N is the default.
 */
namespace LanteVan.ViewModels
{
    public enum ExperienceCodes
    {
        N, D, E, C
    }
}
