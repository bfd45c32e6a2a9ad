/*
 * Lists the four kinds a configuration's string value can represent.
 */
namespace Models.CloudConfiguration.Database
{
    public enum ValueType
    {
        String,
        Boolean,
        Integer,
        Decimal
    }
}
