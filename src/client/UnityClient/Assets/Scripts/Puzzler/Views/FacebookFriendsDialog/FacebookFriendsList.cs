/*
 * A scroll list of friend cells that keeps two model lists. completeDataModels holds every friend
 * of the last loaded collection, and the base class's dataModels holds the ones currently shown
 * after name filtering. Check changes, from one cell or from select-all, are reported through
 * OnCellsChecked as pairs of user id and state, and the progress bar counts selections against the
 * shown friends.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using System.Collections;
using System.Collections.Generic;

public class FacebookFriendsList : RecyclingScrollView {
    [SerializeField] GameObject objectLoading;
    [SerializeField] GameObject objectEmpty;
    [SerializeField] ProgressBar progressBar;
    [SerializeField] TextMeshProUGUI progressBarText;

    public UnityAction<List<KeyValuePair<string, bool>>> OnCellsChecked { get; set; }

    private List<object> completeDataModels = new List<object>();
    private string ProgressBarTextLoca = string.Empty;

    public string ProgressBarLocalizationTextId {
        set {
            ProgressBarTextLoca = value;
        }
    }

    public int Count {
        get { return completeDataModels.Count; }
    }

    public void SetFriendCollection(FacebookUserCollection collection) 
    {
        SetIsLoading(false);

		// A null or empty collection shows the empty placeholder and leaves both model lists
		// empty.
		bool empty = collection == null || collection.Users.Count == 0;
		SetShowEmpty(empty);

        List<object> cells = new List<object>();
        foreach( FacebookUser user in empty ? new List<FacebookUser>() : collection.Users ) {
            FacebookFriendCellVO vo = new FacebookFriendCellVO(user);
            cells.Add(vo);
        }
        completeDataModels = cells;
        SetDataModels(cells);
        // Handlers are attached after SetDataModels, so they reach the cell views that now exist.
        SetupToggleEvents();
    }

    protected override void Start()
    {
        base.Start();
        if( objectEmpty != null ) {
            objectEmpty.SetActive(false);
        }
    }

    public void SetNameFilter(string name)
    {
        // An empty filter restores the full list. Other text is matched as a substring in any
        // case; for example, "AN" matches any name containing "an".
        if( name.Length == 0 ) {
            SetShowEmpty(false);
            SetDataModels(completeDataModels);
            return;
        }
        name = name.ToLower();
        bool foundOne = false;
        List<object> cells = new List<object>();
        foreach( FacebookFriendCellVO user in completeDataModels ) {
            bool contains = user.Name.ToLower().Contains(name);
            if( contains ) {
                foundOne = true;
                cells.Add(user);
            }
        }
        if( foundOne ) {
            SetDataModels(cells);
            SetupToggleEvents();
        } else {
            // With no match, the cells are hidden and the empty placeholder is shown, while
            // dataModels keeps its previous set.
            SetAllCellsHidden(true);
        }
        SetShowEmpty(!foundOne);
    }

    private void SetupToggleEvents() {
        var gameObjects = CalculateCells();
        foreach( RecyclingScrollViewCell cell in gameObjects ) {
            FacebookFriendCellView view = cell as FacebookFriendCellView;
            view.OnCellViewCheck = OnCellChecked;
        }
    }

    private void OnCellChecked(string userId, bool check) {
        List<KeyValuePair <string, bool>> list = new List<KeyValuePair<string, bool>>();
        // A single change is wrapped in a one-item list so it takes the same path as bulk changes.
        list.Add(new KeyValuePair<string, bool>(userId, check));
        if (OnCellsChecked != null)
        {
            OnCellsChecked(list);
        }
    }

    private void SetShowEmpty(bool empty) {
        objectEmpty.SetActive(empty);
    }

    public void SetIsLoading(bool loading) {
        // Cells and the empty placeholder are hidden whether loading starts or ends.
        SetAllCellsHidden(true);
        objectLoading.SetActive(loading);
        objectEmpty.SetActive(false);
    }

    public void UpdateProgressBar(int selectedCount, bool reset) {
        // Max is the number of shown friends; for example, 3 selected of 10 shown gives Value 3
        // and Max 10, and the localized text gets the same two counts.
        progressBar.Max = dataModels.Count;
        progressBar.Value = selectedCount;
        if( reset ) {
            progressBar.Reset();
        }        
        progressBarText.text = Localize.Text(ProgressBarTextLoca, new Hashtable {{"numberAsked", selectedCount}, {"numberAskable", dataModels.Count}});
    }

    public void CheckAllFriends(bool check, bool resetBar) {
        List<KeyValuePair<string, bool>> result = new List<KeyValuePair<string, bool>>();
        // Only the shown friends change, and friends hidden by the filter keep their state; all
        // changes go out together in one list.
        foreach(object obj in dataModels) {
            FacebookFriendCellVO cell = obj as FacebookFriendCellVO;
            cell.Checked = check;
            result.Add(new KeyValuePair<string, bool>(cell.UserId, check));
        }
        RefreshAllCells();
        UpdateProgressBar(check? dataModels.Count : 0, resetBar);
        if (OnCellsChecked != null)
        {
            OnCellsChecked(result);
        }
    }
}
