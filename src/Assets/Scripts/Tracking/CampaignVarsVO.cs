/// <summary>
/// Bundles untyped campaign data with the supplying client's class name and a source label; the
/// constructor stores its source argument in ContextDescription.
/// </summary>
public class CampaignVarsVO
{
    public const string SOURCE_URL_PARAMETER = "urlParameter";
    public const string SOURCE_ACCOUNT_COOKIE = "accountCookie";

    public CampaignVarsVO (object data, string clientObjectClassName, string source)
	{
        Data = data;
        ContextDescription = source;
        ClientObjectClassName = clientObjectClassName;
	}

    #region Properties

    public object Data { get; set; }

    public string ContextDescription { get; set; }

    public string ClientObjectClassName { get; set; }

    #endregion
}
