/*
 * Reads the ConStr connection string from the application configuration on every access.
 */
using System.Configuration;

public class clsConnection
{
    public static string Connection
    {
        get { return ConfigurationManager.ConnectionStrings["ConStr"].ConnectionString; }
    }
}
