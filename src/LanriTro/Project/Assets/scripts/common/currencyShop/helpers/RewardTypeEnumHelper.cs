/*
 * Static converters for the currency shop: payment detail types to reward types, monetization item
 * names to reward types, and detail type names to PaymentDetailTypeEnum. Each falls back to a NONE
 * or none value without logging.
 */
using System.Collections.Generic;

public class RewardTypeEnumHelper
{
	static Dictionary<string, int> _currencyTypeHelper;
	static Dictionary<string, int> _stripTypeHelper;

	public static RewardTypeEnum GetTypeByPaymentDetailType(PaymentDetailTypeEnum paymentPackageType)
	{
		RewardTypeEnum type = RewardTypeEnum.NONE;
		switch (paymentPackageType) {
		case PaymentDetailTypeEnum.booster:
			type = RewardTypeEnum.BOOSTER;
			break;
		case PaymentDetailTypeEnum.currencyPremium:
			type = RewardTypeEnum.CURRENCY_PREMIUM;
			break;
		case PaymentDetailTypeEnum.fillLives:
			type = RewardTypeEnum.LIVES_REFILL;
			break;
		case PaymentDetailTypeEnum.unlimitedLives:
			type = RewardTypeEnum.LIVES_UNLIMITED;
			break;
		}
		// Four detail types are mapped; any other value, such as life, stays NONE.
		return type;
	}

	public static RewardTypeEnum GetTypeByMonetizationItemType(string monetizationItemType)
	{
		RewardTypeEnum type = RewardTypeEnum.NONE;
		// All seven piece names map to PIECE and "moves" maps to MOVES. Matching is
		// case-sensitive, and any other string, including null, gives NONE because a null switch
		// value matches no case.
		switch (monetizationItemType) {
		case "bombPiece":
		case "colorChangePiece":
		case "colorRemovePiece":
		case "horizontalLinePiece":
		case "targetPiece":
		case "verticalLinePiece":
		case "randLinePiece":
			type = RewardTypeEnum.PIECE;
			break;
		case "moves":
			type = RewardTypeEnum.MOVES;
			break;
		}
		return type;
	}

	#region Special Seller Title

	public static PaymentDetailTypeEnum GetPaymentDetailTypeByString(string type)
	{
		PaymentDetailTypeEnum typeEnum = PaymentDetailTypeEnum.none;
		// Only exact, case-sensitive names match; for example, "Booster" returns none.
		switch (type)
		{
			case "booster" :
				typeEnum = PaymentDetailTypeEnum.booster;
				break;
			case "currencyPremium" :
				typeEnum = PaymentDetailTypeEnum.currencyPremium;
				break;
			case "fillLives":
				typeEnum = PaymentDetailTypeEnum.fillLives;
				break;
			case "unlimitedLives":
				typeEnum = PaymentDetailTypeEnum.unlimitedLives;
				break;
		}
		return typeEnum;	
	}
	#endregion
}
