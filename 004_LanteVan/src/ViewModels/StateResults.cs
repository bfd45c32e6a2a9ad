/*
 * Three search outcomes; HasResults, as 0, is the default value.
 */
namespace LanteVan.ViewModels
{
    public enum StateResults
    {
        HasResults, NoResults, TooFiltered
    }
}
