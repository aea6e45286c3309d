/*
 * Groups a package's payout items with their metadata; both fields are mutable.
 */
using System.Collections.Generic;

public class PayoutsAndMetaDataVO
{
    public List<PayoutListItemVO> Items;
    public PayoutMetaDataVO MetaData;
}
