/*
 * Base class for the cells that RecyclingScrollView pools: each cell shows up to HoldersAvailable
 * models, set one by one after ResetCell.
 */
using strange.extensions.mediation.impl;
using UnityEngine.Events;

public abstract class RecyclingScrollViewCell : View
{
  public enum TypeOrder
  {
    FIRST_TO_LAST,
    LAST_TO_FIRST
  }

  public abstract void ResetCell(TypeOrder order);
  public abstract void SetDataModel(object model, UnityAction<string> unityAction = null);
  public abstract int HoldersAvailable { get; }
}
