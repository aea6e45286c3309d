/**
 * The RunningOffersModel hold the available local data
 */

using System.Collections.Generic;
using System;
using System.Linq;

/// <summary>
/// Holds the three offer lists that SetOffersDataCommand fills and derives the active offers and
/// the top offers by type priority. Assigning a list has side effects: ranges are sorted, the
/// status map is updated and signals are sent.
/// </summary>
public class RunningOffersModel : IRunningOffersModel
{
    private List<OfferDescriptionVO> _startedPrivateOffers;
    private List<OfferDescriptionVO> _runningPrivateOffers;
    private List<OfferDescriptionVO> _finishedPrivateOffers;

    /// <summary>
    /// One entry per status, holding the last offer of the most recently assigned list for that
    /// status. An empty list leaves the previous entry in place.
    /// </summary>
    private Dictionary<OfferStatusEnum, OfferDescriptionVO> map;

    /// <summary>
    /// Stays true while each list is assigned for the first time over null, and turns false once
    /// any list is replaced over a non-null one. It never becomes true again, so the first
    /// SetOffersDataCommand run keeps it true and the second clears it.
    /// </summary>
    private bool _isFirstOffersUpdate = true;

    [Inject]
    public OfferStartedSignal OfferStartedSignal { get; set; }

    [Inject]
    public OfferExpiredSignal OfferExpiredSignal { get; set; }

    public bool IsFirstOffersUpdate
    {
        get { return _isFirstOffersUpdate;  }
    }

    public List<OfferDescriptionVO> StartedPrivateOffers
    {
        get { return _startedPrivateOffers; }
        set
        {
            if (_startedPrivateOffers != null)
            {
                _isFirstOffersUpdate = false;
            }
            _startedPrivateOffers = value;
            if (value != null)
            {
                PrepareTheOffer(_startedPrivateOffers, OfferStatusEnum.STARTED);
                // Every started offer is announced again on each assignment, so an offer present
                // in two updates in a row dispatches OfferStartedSignal twice.
                foreach (var item in _startedPrivateOffers)
                {
                    OfferStartedSignal.Dispatch(item);
                }
            }
        }
    }

    public List<OfferDescriptionVO> RunningPrivateOffers
    {
        get { return _runningPrivateOffers; }
        set
        {
            if (_runningPrivateOffers != null)
            {
                _isFirstOffersUpdate = false;
            }
            _runningPrivateOffers = value;
            if (value != null)
            {
                // Running offers are only prepared, and no signal is sent for them.
                PrepareTheOffer(_runningPrivateOffers, OfferStatusEnum.RUNNING);
            }
        }
    }

    public List<OfferDescriptionVO> FinishedPrivateOffers
    {
        get { return _finishedPrivateOffers; }
        set
        {
            if (_finishedPrivateOffers != null)
            {
                _isFirstOffersUpdate = false;
            }
            _finishedPrivateOffers = value;
            if (value != null)
            {
                PrepareTheOffer(_finishedPrivateOffers, OfferStatusEnum.FINISHED);
                foreach (var item in _finishedPrivateOffers)
                {
                    // Every finished offer sends OfferExpiredSignal with false as its second
                    // argument, each time the list is assigned.
                    OfferExpiredSignal.Dispatch(item, false);
                }
            }
        }
    }

    private void PrepareTheOffer(List<OfferDescriptionVO> offers, OfferStatusEnum status)
    {
        if (map == null) map = new Dictionary<OfferStatusEnum, OfferDescriptionVO>();
        for (int i = 0; i < offers.Count; i++)
        {
            map[status] = offers[i];
            SortTheRanges(offers[i]);
        }
    }

    private void SortTheRanges(OfferDescriptionVO offer)
    {
        if (offer.ranges != null)
            offer.ranges.Sort(RangeComparator);
    }

    /// <summary>
    /// Sorts ranges ascending by Min. Example: mins 500, 0 and 100 end up ordered 0, 100, 500.
    /// </summary>
    private int RangeComparator(LTVRangeItemVO itemA, LTVRangeItemVO itemB)
    {
        if (itemA.Min > itemB.Min)
            return 1;
        if (itemA.Min < itemB.Min)
            return -1;
        return 0;
    }

    public bool IsEmpty
    {
        get
        {
            // Lists that are null count as empty.
            if (_startedPrivateOffers == null && _runningPrivateOffers == null && _finishedPrivateOffers == null)
            {
                return true;
            }

            return (_startedPrivateOffers == null || _startedPrivateOffers.Count < 1)
                && (_runningPrivateOffers == null || _runningPrivateOffers.Count < 1)
                && (_finishedPrivateOffers == null || _finishedPrivateOffers.Count < 1);
        }
    }

    public List<OfferDescriptionVO> ActiveOffers
    {
        get
        {
            // A new list is built on every call: started offers first, then running ones, and
            // finished offers are never included. Callers can sort it without reordering the
            // model's own lists.
            List<OfferDescriptionVO> _list = new List<OfferDescriptionVO>();

            if (StartedPrivateOffers != null)
            {
                IEnumerable<OfferDescriptionVO> _result = _list.Concat(StartedPrivateOffers);
                _list = _result.ToList();
            }

            if (RunningPrivateOffers != null)
            {
                IEnumerable<OfferDescriptionVO> _result = _list.Concat(RunningPrivateOffers);
                _list = _result.ToList();
            }

            return _list;
        }
    }

    /// <summary>
    /// Sorts ascending by type value, lowest first. An offer with GetSecondsLeft() &lt;= 0 gets -1
    /// and moves ahead of all others. Example: prime time 12 comes before global discount 13, which
    /// comes before prime package 30.
    /// </summary>
    private int CompareOffers(OfferDescriptionVO a, OfferDescriptionVO b)
    {

        int aSortValue = GetOfferTypeSortValue(a.OfferType);
        int bSortValue = GetOfferTypeSortValue(b.OfferType);

        if (a.GetSecondsLeft() <= 0)
        {
            aSortValue = -1;
        }
        if (b.GetSecondsLeft() <= 0)
        {
            bSortValue = -1;
        }

        return aSortValue - bSortValue;
    }

    public OfferDescriptionVO GetTopRunningOffer
    {
        get
        {
            List<OfferDescriptionVO> _list = ActiveOffers;

            if (_list != null && _list.Count > 0)
            {
                _list.Sort(CompareOffers);

                for (int i = 0; i < _list.Count; i++)
                {
                    // Offers with no time left are sorted to the front, so this skips them and
                    // returns the first offer that IsExpired() does not flag.
                    if (!_list[i].IsExpired())
                    {
                        return _list[i];
                    }
                }
            }

            return null;
        }
    }

    public List<OfferDescriptionVO> GetTopRunningOffers
    {
        get
        {
            List<OfferDescriptionVO> topOffersList = new List<OfferDescriptionVO>();
            List<OfferDescriptionVO> allOffersList = ActiveOffers;
            allOffersList.Sort(CompareOffers);
            if (allOffersList.Count > 0)
            {
                // Keeps every non-expired offer whose sort value shares its tens digit with the
                // first non-expired offer in sorted order. Example: prime time 12, discount 13 and
                // prime package 30 give the first two.
                double firstElemTypeSortVal = GetOfferTypeSortValue(allOffersList[0].OfferType);

                for (int i = 0; i < allOffersList.Count; i++)
                {
                    if (!allOffersList[i].IsExpired())
                    {
                        double currentElementTypeSortVal = GetOfferTypeSortValue(allOffersList[i].OfferType);
                        if (topOffersList.Count == 0)
                        {
                            firstElemTypeSortVal = currentElementTypeSortVal;
                        }
                        if (topOffersList.Count != 0)
                            //Count == 0 is first element
                        {
                            if (!Math.Floor(firstElemTypeSortVal/10).Equals(Math.Floor(currentElementTypeSortVal/10)))
                            //ex: 10/10 = 1, 11/10 = 1, returns true
                            {
                                continue;
                            }
                        }
                        topOffersList.Add(allOffersList[i]);
                    }
                }
                return topOffersList;
            }
            return topOffersList;
        }
    }

    /// <summary>
    /// Lower numbers mean higher priority. The tens digit forms the group used by
    /// GetTopRunningOffers, so both prime times and the global discount share group 1.
    /// </summary>
    private int GetOfferTypeSortValue(OfferTypeEnum offerTypeEnum)
    {
        switch (offerTypeEnum)
        {
            case OfferTypeEnum.OFFER_GLOBAL_PRIME_TIME:
            case OfferTypeEnum.OFFER_PRIVATE_PRIME_TIME:
                return 12;
            case OfferTypeEnum.OFFER_GLOBAL_DISCOUNT:
                return 13;
            case OfferTypeEnum.OFFER_PRIME_PACKAGE:
                return 30;

            case OfferTypeEnum.starterpackage:
                return 40;

            default:
                return 60; // no known element type found, lower prio then the known ones
        }
    }
}
