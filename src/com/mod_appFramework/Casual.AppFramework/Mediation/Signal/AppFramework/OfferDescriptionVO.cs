/*
 * Describes an offer shown to the player: identity and state, iteration counts, rewards, bonus and
 * discount settings, and a countdown. The countdown is measured against Unity's
 * realtimeSinceStartup, captured each time DurationSeconds is set. Shop item names are chosen from
 * LTV ranges, and bonus percentages are chosen by whether the player has paid.
 */
using System.Collections.Generic;
using UnityEngine;

public class OfferDescriptionVO
{
    public int OfferId;
    public string OfferState;
    public int Iteration;
    public int MaxIterations;
    public bool AutoAccept;
    public OfferTypeEnum OfferType;
    public string DialogName;
    public int PrimePackagesBought { get; set; }

    public int MaxPrimePackages { get; set; }

    public int DurationSeconds      
    {
        get { return _durationSeconds; }        
        // Setting the duration restarts the countdown. Writing the public _durationSeconds field
        // directly does not.
        set
        {
            this._timestampStart = (int)Time.realtimeSinceStartup;
            this._durationSeconds = value;
        }
    }

	private string _shopItemName;
	
	public List<LTVRangeItemVO> ranges; 
	
	public List<IRewardVO> Rewards;

    public long DiscountPercentage;

    public int HcBonusPercentageNonPayUser;

    public int HcBonusPercentagePayUser;
    public int HcBonusPercentage;
    
    private int _timestampStart;
    public int _durationSeconds;


    public int GetSecondsLeft()
    {
        // Example: duration 300 set at 100 s, now 160 s, gives 300 - 60 = 240 seconds left. After
        // expiry the result goes negative.
        var timeLived = (int)Time.realtimeSinceStartup - this._timestampStart;
        return (int)(this.DurationSeconds - timeLived);
    }

    public int GetMilliSecondsLeft()
    {
        return this.GetSecondsLeft() * 1000;    
    }

    public bool IsExpired()
    {
        var left = this.GetSecondsLeft();
        return left <= 0;
    }

	public void SetShopItemName (string value)
	{
		this._shopItemName = value;
	}

	public string GetShopItemName (int playerLTV)
	{
	    var result = this._shopItemName;
		// Later ranges override earlier ones, so with ranges ordered by Min the highest reached
		// threshold wins. For example, Min values 0, 10 and 50 with LTV 20 pick the item at 10.
		foreach (LTVRangeItemVO rangesItem in this.ranges)
		{
			if (rangesItem.Min <= playerLTV)
			{
				result = rangesItem.ShopItemName;
			}
		}
		return result;
	}

	public int GetHcBonusPercentage(bool isPayUser)
	{
	    // A positive value for the player's group wins; zero or a negative value falls back to
	    // HcBonusPercentage.
	    if (!isPayUser && this.HcBonusPercentageNonPayUser > 0)
        {
            return this.HcBonusPercentageNonPayUser;
        }    
	    if (isPayUser && this.HcBonusPercentagePayUser > 0)
        {
            return this.HcBonusPercentagePayUser;
        }
        return this.HcBonusPercentage;
    }
}
