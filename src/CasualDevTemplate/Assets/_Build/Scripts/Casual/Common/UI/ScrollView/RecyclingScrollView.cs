/*
 * Scrolls a long list of data models through a small, fixed pool of cell objects inside a
 * ScrollRect. When a cell prefab is set, SetDataModels or an orientation change calls SetSizes,
 * which sizes the content for all rows, rebuilds the pool and fills it from the first model. Each
 * frame, Update checks the first and last cells. A cell that has scrolled far enough out of view
 * moves to the opposite end, is placed one row beyond its neighbour and is refilled. topIndex
 * tracks the model shown first, and each cell holds HoldersAvailable models.
 */
using System;
using System.Collections.Generic;
using Com.ElroRia.CasualUI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RecyclingScrollView : MonoBehaviour, IOrientationListener
{
  // ---------------------------------------------------------------------------
  #region Private Enums
  [SerializeField]
  private enum OrientationType
  {
    VERTICAL,
    HORIZONTAL
  }
  #endregion
  // ---------------------------------------------------------------------------
  #region Private Values
  [SerializeField]
  private float visibleElementsCount = 3f;

  [SerializeField]
  private RecyclingScrollViewCell cellPrefab;

  [SerializeField]
  private RectTransform rootTransform;

  [SerializeField]
  private OrientationType Orientation;

  /// <summary>
  /// Row size: the viewport length divided by visibleElementsCount along the scroll axis, and the
  /// prefab's own size across it.
  /// </summary>
  private Vector2 cellSize;

  private int visibleRowCount = 0;

  /// <summary>
  /// Number of cell objects in the pool: every row when the rows fit in the visible count,
  /// otherwise two more than the visible count.
  /// </summary>
  private int finalRowCount = 0;

  /// <summary>
  /// Index into dataModels of the first model in the first cell; it moves by HoldersAvailable each
  /// time a cell is recycled.
  /// </summary>
  private int topIndex;

  private UnityAction<string> cellTriggedCallback;

  protected List<object> dataModels = new List<object>();
  private readonly List<UnityAction> _listeners = new List<UnityAction>();

  #endregion
  // ---------------------------------------------------------------------------
  #region Public Values
  protected float VisibleElementsCount
  {
    get { return visibleElementsCount; }
    set { visibleElementsCount = value; }
  }
  #endregion
  // ---------------------------------------------------------------------------
  #region Private Functions
  protected List<RecyclingScrollViewCell> CalculateCells()
  {
    List<RecyclingScrollViewCell> cells = new List<RecyclingScrollViewCell>();
    for (int i = 0; i < rootTransform.childCount; i++)
    {
      Transform child = rootTransform.GetChild(i);
      cells.Add(child.GetComponent<RecyclingScrollViewCell>());
    }

    return cells;
  }

  public void AddListener(UnityAction listener)
  {
    _listeners.Add(listener);
  }

  public void RemoveListener(UnityAction listener)
  {
    _listeners.Remove(listener);
  }

  protected virtual void Start(){}

  protected virtual void OnDestroy()
  {
    
  }

  protected virtual void Update()
  {
    // There is nothing to recycle before the pool is built.
    if (rootTransform.childCount == 0)
    {
      return;
    }
    switch(Orientation)
    {
      case OrientationType.VERTICAL:
        UpdateVertical();
        break;
      case OrientationType.HORIZONTAL:
        UpdateHorizontal();
        break;
    }
  }

  public virtual void SetDataModels(List<object> dataModels, UnityAction<string> cellTriggedCallback = null)
  {
    this.dataModels = dataModels;
    this.cellTriggedCallback = cellTriggedCallback;
    
    // Without a cell prefab, the models are only stored and no cells are built.
    if (cellPrefab == null)
    {
      return;
    }
    
    SetSizes();
  }

  protected void SetAllCellsHidden(bool hidden)
  {
    List<RecyclingScrollViewCell> cells = CalculateCells();
    foreach(RecyclingScrollViewCell cell in cells)
    {
      cell.gameObject.SetActive(!hidden);
    }
  }

  /// <summary>
  /// Fills the cells in order from topIndex, HoldersAvailable models per cell, and stops once the
  /// models run out. Example: 5 models, 2 holders and topIndex 0 give cells 0–1, 2–3 and 4, and any
  /// later cells stay reset and empty.
  /// </summary>
  protected void RefreshAllCells()
  {
    List<RecyclingScrollViewCell> cells = CalculateCells();
    int dataCounter = 0;
    for (int i = 0; i < cells.Count; i++)
    {
      RecyclingScrollViewCell cell = cells[i];
      cell.ResetCell(RecyclingScrollViewCell.TypeOrder.FIRST_TO_LAST);
      for (int iCell = 0; iCell < cell.HoldersAvailable; iCell++)
      {
        if (topIndex + dataCounter >= dataModels.Count)
        {
          break;
        }
        cell.SetDataModel(dataModels[topIndex + dataCounter++], this.cellTriggedCallback);
      }
      if (topIndex + dataCounter >= dataModels.Count)
      {
        break;
      }
    }
  }

  /// <summary>
  /// Rebuilds the pool for the new viewport size, which also returns the list to the first model,
  /// and then runs the registered listeners.
  /// </summary>
  public void OnOrientationChanged(SimpleOrientationEnum orientation)
  {
    if (cellPrefab == null)
    {
      return;
    }
    
    SetSizes();
    if (_listeners != null)
    {
      for (int i = 0; i < _listeners.Count; i++)
      {
        _listeners[i].Invoke();
      }
    }
  }

  private void UpdateVertical()
  {
    // The first sibling is the top row and the last sibling is the bottom row.
    RectTransform firstChild = rootTransform.GetChild(0) as RectTransform;
    RectTransform lastChild = rootTransform.GetChild(rootTransform.childCount - 1) as RectTransform;
    Bounds firstBounds = RectTransformUtility.CalculateRelativeRectTransformBounds(this.transform, firstChild);
    Bounds lastBounds = RectTransformUtility.CalculateRelativeRectTransformBounds(this.transform, lastChild);
    RecyclingScrollViewCell cell = firstChild.GetComponent<RecyclingScrollViewCell>();
    // Checks whether the top row's bottom edge is at least two row heights above this view's
    // origin while topIndex + finalRowCount × HoldersAvailable − 1 is still a valid model index;
    // if so, that row becomes the bottom row.
    if (firstBounds.min.y >= firstChild.sizeDelta.y * 2f && (topIndex + (finalRowCount  * cell.HoldersAvailable - 1) < dataModels.Count))
    {
      firstChild.SetAsLastSibling();
      firstChild.offsetMin = lastChild.offsetMin - new Vector2(0, lastChild.sizeDelta.y);
      firstChild.offsetMax = lastChild.offsetMax - new Vector2(0, lastChild.sizeDelta.y);
      cell.ResetCell(RecyclingScrollViewCell.TypeOrder.FIRST_TO_LAST);
      for (int iCell = 0; iCell < cell.HoldersAvailable; iCell++)
      {
        // The models below the pool start finalRowCount rows after topIndex. Example: topIndex 0,
        // 5 pooled rows and 2 holders fill this cell with models 10 and 11 and leave topIndex at
        // 2.
        int target = topIndex + finalRowCount  * cell.HoldersAvailable;
        if (target < dataModels.Count)
        {
          cell.SetDataModel(dataModels[target], cellTriggedCallback);
        }
        // Advanced for every holder, even an empty one, so topIndex moves by exactly one row of
        // models.
        topIndex++;
      }
    }

    // Checks whether the bottom row's lower edge has dropped more than the visible rows' length
    // below the origin while earlier models exist; if so, that row becomes the new top row.
    if (lastBounds.min.y < -(visibleRowCount * cellSize.y) && topIndex > 0)
    {
      lastChild.SetAsFirstSibling();
      lastChild.offsetMin = firstChild.offsetMin + new Vector2(0, firstChild.sizeDelta.y);
      lastChild.offsetMax = firstChild.offsetMax + new Vector2(0, firstChild.sizeDelta.y);
      cell = lastChild.GetComponent<RecyclingScrollViewCell>();
      cell.ResetCell(RecyclingScrollViewCell.TypeOrder.LAST_TO_FIRST);
      for (int iCell = 0; iCell < cell.HoldersAvailable; iCell++)
      {
        // Decremented before use, so the holders receive topIndex−1, topIndex−2 and so on, in
        // descending order.
        topIndex--;
        int target = topIndex;
        if (target < dataModels.Count)
        {
          cell.SetDataModel(dataModels[target], cellTriggedCallback);
        }
      }
    }
  }

  private void UpdateHorizontal()
  {
    RectTransform firstChild = rootTransform.GetChild(0) as RectTransform;
    RectTransform lastChild = rootTransform.GetChild(rootTransform.childCount - 1) as RectTransform;
    Bounds firstBounds = RectTransformUtility.CalculateRelativeRectTransformBounds(this.transform, firstChild);
    Bounds lastBounds = RectTransformUtility.CalculateRelativeRectTransformBounds(this.transform, lastChild);
    RecyclingScrollViewCell cell = firstChild.GetComponent<RecyclingScrollViewCell>();
    // The horizontal mirror of UpdateVertical: the leftmost cell is recycled to the right end once
    // it sits more than the visible rows' width left of the origin.
    if (firstBounds.min.x < -(visibleRowCount * cellSize.x) && (topIndex + (finalRowCount  * cell.HoldersAvailable - 1) < dataModels.Count))
    {
      firstChild.SetAsLastSibling();
      firstChild.offsetMin = lastChild.offsetMin + new Vector2(lastChild.sizeDelta.x, 0);
      firstChild.offsetMax = lastChild.offsetMax + new Vector2(lastChild.sizeDelta.x, 0);
      cell.ResetCell(RecyclingScrollViewCell.TypeOrder.FIRST_TO_LAST);
      for (int iCell = 0; iCell < cell.HoldersAvailable; iCell++)
      {
        int target = topIndex + finalRowCount  * cell.HoldersAvailable;
        if (target < dataModels.Count)
        {
          cell.SetDataModel(dataModels[target], cellTriggedCallback);
        }
        topIndex++;
      }
    }

    // The rightmost cell moves to the left end once it lies at least two cell widths right of the
    // origin and earlier models exist.
    if (lastBounds.min.x >= lastChild.sizeDelta.x * 2f && topIndex > 0)
    {
      lastChild.SetAsFirstSibling();
      lastChild.offsetMin = firstChild.offsetMin - new Vector2(firstChild.sizeDelta.x, 0);
      lastChild.offsetMax = firstChild.offsetMax - new Vector2(firstChild.sizeDelta.x, 0);
      cell = lastChild.GetComponent<RecyclingScrollViewCell>();
      cell.ResetCell(RecyclingScrollViewCell.TypeOrder.LAST_TO_FIRST);
      for (int iCell = 0; iCell < cell.HoldersAvailable; iCell++)
      {
        topIndex--;
        int target = topIndex;
        if (target < dataModels.Count)
        {
          cell.SetDataModel(dataModels[target], cellTriggedCallback);
        }
      }
    }
  }

  private void SetSizes()
  {
    RectTransform cellTransform = cellPrefab.transform as RectTransform;
    RectTransform container = this.GetComponent<RectTransform>();
    switch(Orientation)
    {
      case OrientationType.VERTICAL:
        cellSize = new Vector2(cellTransform.sizeDelta.x, container.rect.height / visibleElementsCount);
        break;
      case OrientationType.HORIZONTAL:
        cellSize = new Vector2(container.rect.width / visibleElementsCount, cellTransform.sizeDelta.y);
        break;
    }

    visibleRowCount = Mathf.CeilToInt(visibleElementsCount);

    // The number of rows needed for all models: 10 models with 2 holders per cell give 5 rows.
    int numberOfItems = (int)Mathf.Ceil((float)dataModels.Count / (float)cellPrefab.GetComponent<RecyclingScrollViewCell>().HoldersAvailable);
    // With visibleRowCount 3, 5 needed rows give a pool of 3 + 2 = 5 cells, and 2 needed rows give
    // a pool of 2.
    finalRowCount = numberOfItems <= visibleRowCount ? numberOfItems : visibleRowCount + 2;

    switch(Orientation)
    {
      case OrientationType.VERTICAL:
        // The content is as long as all rows together, and never shorter than the viewport, so the
        // ScrollRect can reach every row.
        rootTransform.sizeDelta = new Vector2(rootTransform.sizeDelta.x, cellSize.y * numberOfItems);
        if (rootTransform.sizeDelta.y < container.rect.height)
        {
          rootTransform.sizeDelta = new Vector2(rootTransform.sizeDelta.x, container.rect.height);
        }
        break;
      case OrientationType.HORIZONTAL:
        rootTransform.sizeDelta = new Vector2(cellSize.x * numberOfItems, rootTransform.sizeDelta.y);
        if (rootTransform.sizeDelta.x < container.rect.width)
        {
          rootTransform.sizeDelta = new Vector2(container.rect.width, rootTransform.sizeDelta.y);
        }
        break;
    }

    topIndex = 0;
    for (int i = 0; i < rootTransform.childCount; i++)
    {
      Destroy(rootTransform.GetChild(i).gameObject);
    }
    // Destroy only takes effect at the end of the frame, so detaching empties the child list
    // immediately and the new cells become the only children.
    rootTransform.DetachChildren();
    Vector2 size = rootTransform.sizeDelta;
    for (int iRow = 0; iRow < finalRowCount; iRow++)
    {
      var copy = Instantiate(this.cellPrefab);
      var cell = copy.gameObject;
      RectTransform trans = cell.GetComponent<RectTransform>();
      cell.transform.SetParent(rootTransform);
      cell.transform.localScale = Vector3.one;
      trans.localPosition = Vector3.zero;
      switch(Orientation)
      {
        case OrientationType.VERTICAL:
          // Rows stack downward from the content's top edge: row 0 spans from size.y − cellSize.y
          // to size.y, and column n in the horizontal case spans n to n+1 cell widths.
          trans.offsetMin = new Vector2(   0, size.y - cellSize.y * (iRow + 1));
          trans.offsetMax = new Vector2(cellSize.x, size.y - cellSize.y * (iRow + 0));
          break;
        case OrientationType.HORIZONTAL:
          trans.offsetMin = new Vector2(cellSize.x * (iRow + 0), 0);
          trans.offsetMax = new Vector2(cellSize.x * (iRow + 1), cellSize.y);
          break;
      }

      var cellB = cell.GetComponent<RecyclingScrollViewCell>();
      cellB.ResetCell(RecyclingScrollViewCell.TypeOrder.FIRST_TO_LAST);
    }

    // Fills the fresh pool, then scrolls to the top for a vertical list or to the left for a
    // horizontal one, matching topIndex 0.
    this.RefreshAllCells();
    switch (Orientation)
    {
      case OrientationType.VERTICAL:
        this.GetComponent<ScrollRect>().normalizedPosition = new Vector2(0f, 1f);
        break;
      case OrientationType.HORIZONTAL:
        this.GetComponent<ScrollRect>().normalizedPosition = new Vector2(0f, 0f);
        break;
    }
  }
  #endregion
}
