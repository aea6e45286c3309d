/*
 * Shop click data made of a type string and a value string, both empty rather than null after
 * construction; the constants supply common values.
 */
using UnityEngine;

public class TrackShopClicksVO
{
    public const string TYPE_CATEGORY = "CATEGORY";
    public const string TYPE_CLOSE = "CLOSE";

    public const string PARAM_PHONE = "phone";
    public const string PARAM_NORMAL = "normal";

	public TrackShopClicksVO ()
	{
        ParamType = string.Empty;
        ParamValue = string.Empty;
	}

    #region Properties

    public string ParamType { get; set; }

    public string ParamValue { get; set; }

    #endregion
}
