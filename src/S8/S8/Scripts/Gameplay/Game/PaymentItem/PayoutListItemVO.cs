/// <summary>
/// Describes one payout as a payment detail type, an amount and an id. RewardId reads and writes
/// the same Id field. RewardType is recomputed from payoutType on every read through
/// RewardTypeEnumHelper.
/// </summary>
public class PayoutListItemVO : IRewardVO
{
    public PaymentDetailTypeEnum payoutType;

    int _amount;
    
    public int Id = -1;

    public PayoutListItemVO(PaymentDetailTypeEnum type, int amount, int id)
    {
        this.payoutType = type;
        this.Amount = amount;
        this.Id = id;
    }

    public int RewardId
    {
        get { return this.Id; }
        private set { this.Id = value; }
    }

    public RewardTypeEnum RewardType
    {
        get { return RewardTypeEnumHelper.GetTypeByPaymentDetailType(this.payoutType); }
    }

    public int Amount
    {
        get
        {
            return this._amount;
        }

        set
        {
            this._amount = value;
        }
    }
}
