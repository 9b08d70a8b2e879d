/*
 * Builds the API's resource URLs from one base address so that clients share a single source for
 * them.
 */
namespace Common.Static;

public static class Endpoints
{
    public const string BaseUrl = "https://api.dispatch-service.example";

    #region V1 Endpoints

    public static readonly string AccountsEndpoint = $"{BaseUrl}/Accounts";
    public static readonly string CitiesEndpoint = $"{BaseUrl}/Cities";
    public static readonly string DoNotTowEndpoint = $"{BaseUrl}/DoNotTow";
    public static readonly string ELocatesEndpoint = $"{BaseUrl}/ELocates";
    /// <summary>
    /// FavoriteAccounts and OnHoldEndpoint build on AccountsEndpoint, so it must stay declared
    /// above them. Static initializers run in textual order, and reading AccountsEndpoint before it
    /// is set would see null and produce a path without its base.
    /// </summary>
    public static readonly string FavoriteAccounts = $"{AccountsEndpoint}/Favorites";
    public static readonly string OnHoldEndpoint = $"{AccountsEndpoint}/OnHold";
    public static readonly string OnPropertiesEndpoint = $"{BaseUrl}/OnProperties";
    public static readonly string PoliceDeptsEndpoint = $"{BaseUrl}/PoliceDepartments";
    public static readonly string PropertyManagementEndpoint = $"{BaseUrl}/PropertyManagement";
    public static readonly string SignsEndpoint = $"{BaseUrl}/Signs";
    public static readonly string TowOnSightDetailEndpoint = $"{BaseUrl}/TowOnSights";
    public static readonly string TowRequestEndpoint = $"{BaseUrl}/TowRequests";
    public static readonly string TowsEndPoint = $"{BaseUrl}/Tows";
    public static readonly string UsersEndpoint = @$"{BaseUrl}/Users";

    #endregion V1 Endpoints
}
