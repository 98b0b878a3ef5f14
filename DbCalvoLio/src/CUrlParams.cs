/// <summary>
/// Names of the URL parameters
/// </summary>
public class CUrlParams
{
    /// <summary>
    /// Gathers the query-string parameter names as public constants, so code reads and writes
    /// parameters through CUrlParams.mc_sX instead of repeating the literal text; the values match
    /// exactly, including case, as in UpsellProductId.
    /// </summary>
    public const string mc_sToolbarId = "toolbarid";
    public const string mc_sToolbarVersionId = "verid";
    public const string mc_sVersionEpkId = "epkverid";
    public const string mc_sUsername = "username";
    public const string mc_sFirstName = "fname";
    public const string mc_sLastName = "lname";
    public const string mc_sPassword = "password";
    public const string mc_sVerificationCode = "concode";
    public const string mc_sAffiliateId = "affid";
    public const string mc_sClickbankId = "clickbankid";
    public const string mc_sStatistics = "statistics";
    public const string mc_sOperatingSystem = "os";
    public const string mc_sInternetExplorer = "ie";
    public const string mc_sAffiliateAds = "affads";
    public const string mc_sAdProductId = "adproductid";
    public const string mc_sUserId = "uid";
    public const string mc_sUpsellProductId = "UpsellProductId";
    public const string mc_sUserSponsoredAdEnabled = "UserSponAdEnabled";
    /// <summary>
    /// The sponsored ad text travels under the parameter name UserSponAdTitle, so callers must use
    /// this constant rather than build the literal from the member name.
    /// </summary>
    public const string mc_sUserSponsoredAdText = "UserSponAdTitle";
    public const string mc_sUserSponsoredAdLink = "UserSponAdLink";

    /// <summary>
    /// Has no effect: the members are constants and are reached through the class name.
    /// </summary>
    public CUrlParams()
    {
    }
}
