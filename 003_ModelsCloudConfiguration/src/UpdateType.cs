/*
 * Selects every category at once, or just configurations, features or wordings.
 */
namespace Models.CloudConfiguration
{
    public enum UpdateType
    {
        All,
        Configuration,
        Feature,
        Wording
    }
}
