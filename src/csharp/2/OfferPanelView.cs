using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// The running offers on the map, one item per offer, made from an inactive item template under the content.
/// </summary>
public class OfferPanelView : View, IOfferPanelView
{
    [SerializeField]
    private StarterPackListItemRenderer _itemTemplate;

    [SerializeField]
    private Transform _content;

    private readonly List<StarterPackListItemRenderer> _items = new List<StarterPackListItemRenderer>();

    public void SetOffers(List<OfferListItemVO> runningOffers)
    {
        foreach (StarterPackListItemRenderer item in _items)
            Destroy(item.gameObject);
        _items.Clear();

        foreach (OfferListItemVO offer in runningOffers)
        {
            StarterPackListItemRenderer item = Instantiate(_itemTemplate);
            item.transform.SetParent(_content, false);
            item.gameObject.SetActive(true);
            item.Data = offer;
            _items.Add(item);
        }
    }

    public void RemoveOffer(OfferDescriptionVO offerDescriptionVo)
    {
        StarterPackListItemRenderer item = _items.Find(i => ((OfferListItemVO)i.Data).Offer == offerDescriptionVo);
        if (item != null)
        {
            _items.Remove(item);
            Destroy(item.gameObject);
        }
    }
}
