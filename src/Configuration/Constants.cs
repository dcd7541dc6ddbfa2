/*
 * Holds the fixed Postgres schema name, customfields, as a compile-time constant.
 */
namespace dalrimex.CustomField.Core.Configuration;

public static class Constants
{
    public static class Postgres
    {
        public const string Schema = "customfields";
    }
}
