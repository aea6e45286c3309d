/*
 * Shows the running offers from a list and removes one offer by its description.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IOfferPanelView
	{
		void SetOffers(List<OfferListItemVO> runningOffers);

		void RemoveOffer(OfferDescriptionVO offerDescriptionVo);
	}
}
