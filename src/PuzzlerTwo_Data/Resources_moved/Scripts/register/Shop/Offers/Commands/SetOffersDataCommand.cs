//extracts the data to the respective tables (started, running, finished)

using System;
using strange.extensions.command.impl;
using com.elroria.ggLog;
using Com.ElroRia.CasualUI;
using System.Collections.Generic;
using Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers;

/// <summary>
/// Turns the three JSON strings of a GetRunningOffersResponse into lists of OfferDescriptionVO and
/// stores each list in the matching slot of the running offers model. Fields are read straight from
/// the MiniJSON maps. Optional keys that are missing leave the VO's defaults in place. Some keys
/// are read without a check, and those throw when absent.
/// </summary>
public class SetOffersDataCommand : Command
{
    [Inject]
    public GetRunningOffersResponse GetRunningOffersResponse { get; set; }

    [Inject]
    public IRunningOffersModel RunningOffersModel { get; set; }

    [Inject]
    public OfferUpdatedSignal OfferUpdatedSignal { get; set; }

    public override void Execute()
    {
        // The categories are parsed in the order started, running, finished. OfferUpdatedSignal is
        // sent once after all three, even when a string could not be parsed and its list was left
        // as it was.
        ParseOffers(GetRunningOffersResponse.StartedPrivateOffers, false,  OfferCategory.StartedPrivateOffers);
        ParseOffers(GetRunningOffersResponse.RunningPrivateOffers, false, OfferCategory.RunningPrivateOffers);
        ParseOffers(GetRunningOffersResponse.FinishedPrivateOffers, true, OfferCategory.FinishedPrivateOffers);

        OfferUpdatedSignal.Dispatch();
    }

    /// <summary>
    /// Parses one category. It deserializes the string to a JSON array, builds one VO per element
    /// and replaces the model's list for offerCategory with the result. If the string is not a JSON
    /// array, the method returns before touching the model, so that category keeps its previous
    /// list.
    /// </summary>
    private void ParseOffers(string startedPrivateOffers, bool isFinished ,OfferCategory offerCategory)
    {
        IList<object> localOffersList = GetLocalObject(startedPrivateOffers);
        if (localOffersList == null)
            return;


        List<OfferDescriptionVO> offerDescriptionList = new List<OfferDescriptionVO>();
        for (int i = 0; i < localOffersList.Count; i++)
        {
            object obj = localOffersList[i];
            // Every array element must be a JSON object. Any other kind of element makes this cast
            // throw, and the exception is not caught in this command.
            IDictionary<string, object> offerMap = (IDictionary<string, object>)obj;

            OfferDescriptionVO offerDescription = new OfferDescriptionVO();
            if (offerMap.ContainsKey("questId"))
                offerDescription.OfferId = Convert.ToInt32(offerMap["questId"]);

            if (offerMap.ContainsKey("state"))
                offerDescription.OfferState = Convert.ToString(offerMap["state"]);

            // A remainingSeconds or iteration found inside offerDescription is read later and
            // overwrites the top-level value set here.
            if (offerMap.ContainsKey("remainingSeconds"))
                offerDescription.DurationSeconds = Convert.ToInt32(offerMap["remainingSeconds"]);

            if (offerMap.ContainsKey("iteration"))
                offerDescription.Iteration = Convert.ToInt32(offerMap["iteration"]);

            if (offerMap.ContainsKey("maxIterations"))
            {
                offerDescription.MaxIterations = Convert.ToInt32(offerMap["maxIterations"]);
            }
            else
            {
                // A missing maxIterations is only logged, together with the whole raw category
                // string and the category. The VO keeps its default and parsing goes on.
                GGLog.LogWarning("\"maxIterations\" not found in: " + startedPrivateOffers + " - " + offerCategory, LogMessageType.NETWORK);
            }

            if (offerMap.ContainsKey("offerDescription"))
            {
                // Inside offerDescription, autoAccept and visualComponents are read without a key
                // check, and visualComponents must hold at least one entry, so a missing one
                // throws. Only the first visual component is ever used.
                var offerDescriptionMap = (IDictionary<string, object>)offerMap["offerDescription"];
                if (offerDescriptionMap.ContainsKey("remainingSeconds"))
                {
                    offerDescription.DurationSeconds = Convert.ToInt32(offerDescriptionMap["remainingSeconds"]);
                }

                if (offerDescriptionMap.ContainsKey("iteration"))
                    offerDescription.Iteration = Convert.ToInt32(offerDescriptionMap["iteration"]);

                offerDescription.AutoAccept = Convert.ToBoolean(offerDescriptionMap["autoAccept"]);

                IList<object> visualComponentList = (IList<object>)offerDescriptionMap["visualComponents"];
                IDictionary<string, object> visualComponent = (IDictionary<string, object>)visualComponentList[0];

                // Example: "globaldiscount" gives OFFER_GLOBAL_DISCOUNT. Any unrecognized string
                // gives NONE, and then none of the type-specific fields below are read.
                OfferTypeEnum currentOfferType = GetOfferTypeEnum(Convert.ToString(visualComponent["type"]));
                offerDescription.OfferType = currentOfferType;

                if (visualComponent.ContainsKey("shopItemName"))
                {
                    offerDescription.SetShopItemName(Convert.ToString(visualComponent["shopItemName"]));
                }

                // dialogueName is read only when DialogName is still null at this point. Otherwise
                // the value already set is kept.
                if (offerDescription.DialogName == null)
                    offerDescription.DialogName = Convert.ToString(visualComponent["dialogueName"]);
                else
                    GGLog.Log("the offerDescription DialogName is null ", LogMessageType.NETWORK);

                // The global discount stores percentage as a long. Both prime time types read a
                // single bonus value into HcBonusPercentage.
                if (currentOfferType == OfferTypeEnum.OFFER_GLOBAL_DISCOUNT)
                {
                    if (visualComponent.ContainsKey("percentage"))
                    {
                        offerDescription.DiscountPercentage = Convert.ToInt64(visualComponent["percentage"]);
                    }
                }
                else if (currentOfferType == OfferTypeEnum.OFFER_GLOBAL_PRIME_TIME)
                {
                    if (visualComponent.ContainsKey("bonus"))
                    {
                        offerDescription.HcBonusPercentage = Convert.ToInt32(visualComponent["bonus"]);
                    }
                }
                else if (currentOfferType == OfferTypeEnum.OFFER_PRIVATE_PRIME_TIME)
                {
                    // For the private prime time, the pay-user and non-pay-user bonus percentages
                    // are always reset to 0 before the single bonus is read.
                    offerDescription.HcBonusPercentageNonPayUser = 0;
                    offerDescription.HcBonusPercentagePayUser = 0;
                    if (visualComponent.ContainsKey("bonus"))
                    {
                        offerDescription.HcBonusPercentage = Convert.ToInt32(visualComponent["bonus"]);
                    }
                }

                // ranges is always replaced. It is empty when itemRangesMinLTV is absent, and
                // every entry must carry min and shopItemName. In RunningOffersModel these ranges
                // are later sorted by Min when the list is stored.
                var LTVRangeList = new List<LTVRangeItemVO>();
                if (visualComponent.ContainsKey("itemRangesMinLTV"))
                {
                    IList<object> LTVList = (IList<object>)visualComponent["itemRangesMinLTV"];
                    foreach (var o in LTVList)
                    {
                        var item = (IDictionary<string, object>)o;
                        LTVRangeList.Add(new LTVRangeItemVO(Convert.ToInt32(item["min"]), Convert.ToString(item["shopItemName"])));
                    }
                }
                offerDescription.ranges = LTVRangeList;

                ParseRewardComponents(offerDescription, offerDescriptionMap);

                if (currentOfferType == OfferTypeEnum.OFFER_PRIME_PACKAGE)
                {
                    // Prime package offers need a values object at the top level of the offer, not
                    // inside offerDescription, and a missing one throws. Either count stays at its
                    // default when its key is missing.
                    var offerValuesMap = (IDictionary<string, object>)offerMap["values"];

                    if (offerValuesMap.ContainsKey("boughtPrimePackageAmount"))
                        offerDescription.PrimePackagesBought = Convert.ToInt32(offerValuesMap["boughtPrimePackageAmount"]);

                    if (visualComponent.ContainsKey("maxPrimePackages"))
                        offerDescription.MaxPrimePackages = Convert.ToInt32(visualComponent["maxPrimePackages"]);
                }
            }
            else
            {
                // Without offerDescription the VO keeps only the top-level fields, and its
                // OfferType and rewards are not set here.
                GGLog.LogWarning("\"offerDescription\" not found in: " + startedPrivateOffers + " - " + offerCategory, LogMessageType.NETWORK);
            }

            // Started and running lists drop offers whose IsExpired() is true. The finished list
            // keeps every offer, expired or not.
            if (!offerDescription.IsExpired() || isFinished)
            {
                offerDescriptionList.Add(offerDescription);
            }
            else
            {
                GGLog.Log("Started offers contains an offer with expired time stamp! " + offerDescription.OfferType, LogMessageType.NETWORK);
            }
        }

        // The list is stored even when it is empty, so an empty JSON array clears the category in
        // the model.
        UpdateRunningOfferDescriptionList(offerCategory, offerDescriptionList);
    }

    /// <summary>
    /// Rewards is replaced with a fresh list only when rewardComponents is present. Otherwise the
    /// VO's Rewards is left untouched.
    /// </summary>
    private static void ParseRewardComponents(OfferDescriptionVO offerDescription, IDictionary<string, object> description)
    {
        if (description.ContainsKey("rewardComponents"))
        {
            offerDescription.Rewards = new List<IRewardVO>();

            IList<object> rewardComponents = new List<object>();
            rewardComponents = (IList<object>)description["rewardComponents"];

            for (int r = 0; r < rewardComponents.Count; r++)
            {
                var rVo = new RewardVO();

                var rewardMap = (IDictionary<string, object>)rewardComponents[r];

                // params is optional, and without it RewardId and Amount keep the RewardVO
                // defaults. id wins over new, and amount defaults to 1. Example: params {"new":5}
                // gives RewardId 5 and Amount 1.
                if (rewardMap.ContainsKey("params"))
                {
                    var rewardParams = (IDictionary<string, object>)rewardMap["params"];
                    if (rewardParams.ContainsKey("id"))
                    {
                        rVo.RewardId = Convert.ToInt32(rewardParams["id"]);
                    }
                    else if (rewardParams.ContainsKey("new"))
                    {
                        rVo.RewardId = Convert.ToInt32(rewardParams["new"]);
                    }
                    else
                    {
                        GGLog.LogWarning("couldn't find \"id\" in rewardVo", LogMessageType.NETWORK);
                    }

                    if (rewardParams.ContainsKey("amount"))
                    {
                        rVo.Amount = Convert.ToInt32(rewardParams["amount"]);
                    }
                    else
                    {
                        rVo.Amount = 1;
                    }

                }

                // name is required. For an unknown name, the continue in the default case jumps to
                // the next reward of the for loop, so that entry is never added.
                var rewardName = Convert.ToString(rewardMap["name"]);

                switch (rewardName)
                {
                    case "hc":
                        rVo.RewardType = RewardTypeEnum.CURRENCY_PREMIUM;
                        break;
                    case "booster":
                        rVo.RewardType = RewardTypeEnum.BOOSTER;
                        break;
                    case "unlimitedLives":
                        rVo.RewardType = RewardTypeEnum.LIVES_UNLIMITED;
                        break;
                    case "creature":
                        rVo.RewardType = RewardTypeEnum.CREATURE;
                        break;
                    case "refillLives":
                        rVo.RewardType = RewardTypeEnum.LIVES_REFILL;
                        break;
                    default:
                        continue;
                }

                offerDescription.Rewards.Add(rVo);
            }
        }
    }

    /// <summary>
    /// Returns null both when deserializing throws and when the result is not a list, because the
    /// failing cast sits inside the same try block.
    /// </summary>
    private IList<object> GetLocalObject(string startedPrivateOffers)
    {
        try
        {
            return (IList<object>)Facebook.MiniJSON.Json.Deserialize(startedPrivateOffers);
        }
        catch (Exception)
        {
            return null;
        }
    }

    private List<OfferDescriptionVO> GetOfferList(OfferCategory offerCategory)
    {
        switch (offerCategory)
        {
            case OfferCategory.FinishedPrivateOffers:
                return RunningOffersModel.FinishedPrivateOffers;

            case OfferCategory.RunningPrivateOffers:
                return RunningOffersModel.RunningPrivateOffers;

            case OfferCategory.StartedPrivateOffers:
                return RunningOffersModel.StartedPrivateOffers;

            default:
                return new List<OfferDescriptionVO>();
        }
    }

    /**
     * Resolves the matching server string representation to enum
     */
    private OfferTypeEnum GetOfferTypeEnum(string value)
    {
        // The match is exact and case-sensitive. For example, "PrimePackage" falls through and
        // returns NONE, just like any other unlisted string.
        OfferTypeEnum result = OfferTypeEnum.NONE;

        switch (value)
        {
            case "OFFER_END_OF_LEVEL_SALES":
                result = OfferTypeEnum.OFFER_END_OF_LEVEL_SALES;
                break;

            case "primepackage":
                result = OfferTypeEnum.OFFER_PRIME_PACKAGE;
                break;

            case "starterpackage":
                result = OfferTypeEnum.starterpackage;
                break;

            case "globaldiscount":
                result = OfferTypeEnum.OFFER_GLOBAL_DISCOUNT;
                break;

            case "globalPrimeTime":
                result = OfferTypeEnum.OFFER_GLOBAL_PRIME_TIME;
                break;

            case "privatePrimeTime":
                result = OfferTypeEnum.OFFER_PRIVATE_PRIME_TIME;
                break;
        }

        return result;
    }

    /// <summary>
    /// Any other category stores nothing. With RunningOffersModel behind the interface, these
    /// setters also sort ranges and send the started or expired signals.
    /// </summary>
    private void UpdateRunningOfferDescriptionList(OfferCategory offerCategory, List<OfferDescriptionVO> offerDescriptionList)
    {
        switch (offerCategory)
        {
            case OfferCategory.FinishedPrivateOffers:
                RunningOffersModel.FinishedPrivateOffers = offerDescriptionList;
                break;
            case OfferCategory.RunningPrivateOffers:
                RunningOffersModel.RunningPrivateOffers = offerDescriptionList;
                break;

            case OfferCategory.StartedPrivateOffers:
                RunningOffersModel.StartedPrivateOffers = offerDescriptionList;
                break;
        }
    }
}
