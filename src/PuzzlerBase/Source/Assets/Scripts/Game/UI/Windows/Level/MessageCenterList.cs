/*
 * Friend list used for invitations. SetFriendCollection wraps each Facebook user in a cell model
 * and keeps the full set, and SetNameFilter narrows what is shown. Each cell's check callback
 * updates a set of selected user ids. Changing the shown models or the selection refreshes the
 * progress bar and its count text.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MessageCenterList : RecyclingScrollView
{
	[SerializeField]
	private GameObject objectLoading;
	[SerializeField]
	private GameObject objectEmpty;

	[SerializeField]
	private ProgressBar progressBar;
	[SerializeField]
	private TextMeshProUGUI progressBarText;
    
	/// <summary>
	/// Unfiltered models from the last non-empty friend collection; the filter always starts from
	/// this list.
	/// </summary>
	private List<object> completeDataModels = new List<object>();
	private readonly List<string> selectedDataModels = new List<string>();

	protected override void Start()
	{
		if (objectEmpty != null)
		{
			objectEmpty.SetActive(false);
		}
	}

	public override void SetDataModels(List<object> dataModels, UnityAction<string> cellTriggedCallback = null)
	{
		base.SetDataModels(dataModels, cellTriggedCallback);
		UpdateProgressBar();
	}

    public void SetFriendCollection(FacebookUserCollection collection)
    {
		SetIsLoading(false);

		// A null or empty collection shows the empty placeholder and leaves the previous full list
		// untouched.
		bool isEmpty = collection == null || collection.Users.Count == 0;
		SetShowEmpty(isEmpty);
		if (isEmpty)
		{
			return;
		}

	    List<object> list = new List<object>();
	    foreach (FacebookUser facebookUser in collection.Users)
	    {
		    FacebookFriendCellVO vo = new FacebookFriendCellVO(facebookUser);
		    list.Add(vo);
	    }

	    completeDataModels = list;
        SetDataModels(list);
	    SetupToggleEvents();
    }

	public void SetNameFilter(string name)
	{
		// An empty filter restores the full list and hides the placeholder. Matching is a
		// case-insensitive substring test, so "ab" matches "Abc". If nothing matches, the cells
		// are hidden and the placeholder is shown.
		if (name.Length == 0)
		{
			SetShowEmpty(false);
			SetDataModels(completeDataModels);
			return;
		}
		name = name.ToLower();

		bool foundOne = false;

		List<object> filteredModels = new List<object>();
		// Every stored model must be a FacebookFriendCellVO or this cast throws.
		foreach (FacebookFriendCellVO friendCellVo in completeDataModels)
		{
			bool found = friendCellVo.Name.ToLower().Contains(name);
			if (!found)
			{
				continue;
			}

			foundOne = true;
			filteredModels.Add(friendCellVo);
		}

		if (foundOne)
		{
			SetDataModels(filteredModels);
			SetupToggleEvents();
		}
		else
		{
			SetAllCellsHidden(true);
		}

		SetShowEmpty(!foundOne);
    }

	private void SetupToggleEvents()
    {
		// Runs after the models are set so that each cell reports checks to OnCellChecked; every
		// cell must be a FacebookFriendCellView.
		List<RecyclingScrollViewCell> cells = CalculateCells();
		foreach (RecyclingScrollViewCell cell in cells)
		{
			FacebookFriendCellView fbCell = cell as FacebookFriendCellView;
		    fbCell.OnCellViewCheck = OnCellChecked;
		}
	}

	private void OnCellChecked(string userId, bool check)
	{
		List<KeyValuePair<string, bool>> collection = new List<KeyValuePair<string, bool>> { new KeyValuePair<string, bool>(userId, check) };
		if (OnCellsChecked != null)
		{
			OnCellsChecked(collection);
		}

		// Checking adds the id only once and unchecking removes it, so the count equals the number
		// of distinct checked users.
		if (check)
		{
			if (!selectedDataModels.Contains(userId))
			{
				selectedDataModels.Add(userId);
			}
		}
		else
		{
			if (selectedDataModels.Contains(userId))
			{
				selectedDataModels.Remove(userId);
			}
		}

		UpdateProgressBar();
	}

	private void SetShowEmpty(bool empty)
	{
		objectEmpty.SetActive(empty);
	}

	private void SetIsLoading(bool loading)
	{
		SetAllCellsHidden(true);
		objectLoading.SetActive(loading);
		objectEmpty.SetActive(false);
	}

	private void UpdateProgressBar()
	{
		if (progressBar != null)
		{
			// dataModels holds whatever was last passed to SetDataModels, so after a filter the
			// total counts only matching friends: 3 checked out of 10 shown gives "3/10 Friends
			// Invited".
			progressBar.Max = dataModels.Count;
			progressBar.Value = selectedDataModels.Count;
		}
		if (progressBarText != null)
		{
			progressBarText.SetText("{0}/{1} Friends Invited", selectedDataModels.Count, dataModels.Count);
		}
	}

	public UnityAction<List<KeyValuePair<string, bool>>> OnCellsChecked { get; set; }
}
