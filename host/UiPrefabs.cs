// The casual UI's window templates and dialog contents, holding only the objects and components the code looks up.
// Contents are Resources prefabs at the UIContent paths, each with its view; the window and action templates are the
// CasualUIManager's inspector lists (windowTemplates / actionTemplates, by UITemplate name), wired by Wire.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Com.ElroRia.CasualUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class UiPrefabs
{
	const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	// Content prefab path -> view type name (none: the content is a plain panel with an image)
	static readonly string[,] s_contents =
	{
		{ UIContent.ObjectiveFloaterMessage, "ObjectiveFloaterView" },
		{ UIContent.OutOfMovesFloaterMessage, "OutOfMovesFloaterView" },
		{ UIContent.LastHurrahImage, null },
		{ UIContent.ShuffleImage, null },
		{ UIContent.WelcomeScreenDialog, "WelcomeScreenView" },
		{ UIContent.StartDialog, "StartDialogView" },
		{ UIContent.ShopScroll, "Pz.UI.HardCurrencyShop.HardCurrencyShopDialog" },
		{ UIContent.PurchaseDialog, "PurchaseDialogView" },
		{ UIContent.TutorialDialog, "TutorialDialogView" },
		{ UIContent.ErrorDialog, "ErrorView" },
		{ UIContent.UpdateDialog, null },
		{ UIContent.LoseDialog, "LoseDialogView" },
		{ UIContent.WinDialog, "WinDialogView" },
		{ UIContent.SettingsDialog, "SettingsDialogView" },
		{ UIContent.CloseAppDialog, "CloseAppDialogView" },
		{ UIContent.FacebookFriends, "FacebookFriendsDialogView" },
		{ UIContent.FacebookConnectionDialog, "FacebookConnectionDialog" },
		{ UIContent.ConnectionLostDialog, "ConnectionLostDialog" },
		{ UIContent.GetLivesDialog, "GetLivesDialog" },
		{ UIContent.CrossPromotionDialog, "XPromoDialogView" },
		{ UIContent.RewardDialog, "RewardDialogView" },
		{ UIContent.SuggestAppRatingDialog, "SuggestAppRatingDialog" },
		{ UIContent.ThanksForVotingDialog, "ThanksForVotingDialog" },
		{ UIContent.BoosterPurchaseMultipackageDialog, "PurchaseBoosterDialogView" },
		{ UIContent.StarterPackageDialog, "OfferStarterPackageDialogView" },
	};

	// Window template name -> the attachments its dialogs' views ask for
	static readonly Dictionary<string, string[]> s_windowTemplates = new Dictionary<string, string[]>
	{
		{ UITemplate.GenericDialog, new string[0] },
		{ UITemplate.SmallDialog, new[] { "StarsBar", "HCPanel" } },
		{ UITemplate.HighscoreDialog, new[] { "StarsBar" } },
		{ UITemplate.WelcomeScreenDialog, new string[0] },
		{ UITemplate.TutorialDialog, new[] { "AnimalImage" } },
		{ UITemplate.FriendSelectorDialog, new string[0] },
		{ UITemplate.SmallDialogStarterPackage, new string[0] },
		{ UITemplate.ObjectiveFloater, new[] { "Character", "Background" } },
		{ UITemplate.OutOfMovesFloater, new[] { "Character", "Background", "HCPanel" } },
		{ UITemplate.ImageFloater, new string[0] },
	};

	// Action template name -> the action component it carries
	static readonly Dictionary<string, Type> s_actionTemplates = new Dictionary<string, Type>
	{
		{ UITemplate.GreenButton, typeof(ActionButton) },
		{ UITemplate.BlueButton, typeof(ActionButton) },
		{ UITemplate.BlueConnectButton, typeof(ActionButton) },
		{ UITemplate.CloseAppButton, typeof(ActionButton) },
		{ UITemplate.WelcomePlayButton, typeof(ActionButton) },
		{ UITemplate.WelcomeFacebookButton, typeof(ActionButton) },
		{ UITemplate.IconButtonBlue, typeof(ActionButtonIcon) },
		{ UITemplate.ActionBuyButton, typeof(ActionButtonSecondaryText) },
		{ UITemplate.ActionShareToggle, typeof(ActionToggle) },
	};

	public static void Register()
	{
		for (int i = 0; i < s_contents.GetLength(0); i++)
		{
			string path = s_contents[i, 0];
			string view = s_contents[i, 1];
			Resources.RegisterPrefab(path, () => BuildContent(path, view));
		}
		foreach (KeyValuePair<string, string[]> template in s_windowTemplates)
			Resources.RegisterPrefab(TemplatePath + template.Key, () => BuildWindow(template.Key, template.Value));
		foreach (KeyValuePair<string, Type> template in s_actionTemplates)
			Resources.RegisterPrefab(TemplatePath + template.Key, () => BuildAction(template.Key, template.Value));
		Resources.RegisterAsset(UIContent.CreatureDataPath, BuildCreatureData);
		Resources.RegisterPrefab(CellPath + "FacebookFriendCell", BuildFriendCell);
		Resources.RegisterPrefab(CellPath + "MessageCenterCell", () => BuildCell(typeof(MessageCenterListItemRenderer), "AcceptButton:SendAccept", "SendLifeButton:SendLife", "DeleteButton:DeleteMessage"));
		Resources.RegisterPrefab(CellPath + "HighScoreCell", () => BuildCell(typeof(HighScoreListItemRenderer), "Invite:OnInviteFriendsButtonClicked", "SendLife:SendLifeButtonClicked"));
	}

	// The row templates of the recycling lists (prefab assets the lists' inspector names)
	const string CellPath = "UI/Cells/";

	// Gives a recycling list its row template (the inspector's cellPrefab) and the scroll rect it scrolls, anchored as
	// the game's prefabs are: rows laid out from the top (the list's pivot at its top left, its content anchored along
	// its top with the pivot there, each row anchored at the content's bottom left, where the list's offsets start).
	public static void GiveCells(RecyclingScrollView list, string cell)
	{
		GameObject prefab = Resources.Load<GameObject>(CellPath + cell);
		Set(list, "cellPrefab", prefab.GetComponent<RecyclingScrollViewCell>());
		if (list.GetComponent<RectTransform>() == null)
			list.gameObject.AddComponent<RectTransform>();
		if (list.GetComponent<ScrollRect>() == null)
			list.gameObject.AddComponent<ScrollRect>();
		list.GetComponent<RectTransform>().pivot = new Vector2(0, 1);
		RectTransform content = (RectTransform)Get(list, "rootTransform"), row = prefab.GetComponent<RectTransform>();
		content.anchorMin = new Vector2(0, 1);
		content.anchorMax = new Vector2(1, 1);
		content.pivot = new Vector2(0, 1);
		row.anchorMin = row.anchorMax = row.pivot = new Vector2(0, 0);
	}

	// A row of the friends list: two friends, each a holder with a selection toggle (labelled with the name) and a picture.
	static GameObject BuildFriendCell()
	{
		GameObject go = new GameObject("FriendCell");
		go.AddComponent<RectTransform>();
		FacebookFriendCellView view = go.AddComponent<FacebookFriendCellView>();
		List<Cell> cells = new List<Cell>();
		for (int i = 0; i < 2; i++)
		{
			Cell cell = new Cell();
			GameObject holder = Child(go, "Friend" + i);
			GameObject toggle = Child(holder, "SelectFriend" + i);
			Set(cell, "holder", holder);
			Set(cell, "toggle", toggle.AddComponent<Toggle>());
			Set(cell, "labelName", Child(toggle, "Name").AddComponent<TextMeshProUGUI>());
			Set(cell, "imageProfile", Child(holder, "Picture").AddComponent<Image>());
			cells.Add(cell);
		}
		Set(view, "list", cells);
		return go;
	}

	// A one-holder row: its public fields wired, its buttons ("field:method") calling the row's methods.
	static GameObject BuildCell(Type type, params string[] buttons)
	{
		GameObject go = new GameObject(type.Name);
		go.AddComponent<RectTransform>();
		Component cell = Add(go, type);
		WireFields(cell, 0);
		foreach (string button in buttons)
		{
			string[] parts = button.Split(':');
			MapScenes.OnClickCall call = ((Component)Get(cell, parts[0])).gameObject.AddComponent<MapScenes.OnClickCall>();
			call.Target = cell;
			call.Method = parts[1];
		}
		return go;
	}

	// The creatures' dialog pictures, one creature a level goal (Collect, Smash, Splash, Swirl): blank sprites.
	static CreatureData BuildCreatureData()
	{
		CreatureData data = ScriptableObject.CreateInstance<CreatureData>();
		string[] names = { "elephant", "parrot", "armadillo", "koala" };
		data.Creatures = new CreatureData.CreatureDataStruct[names.Length];
		for (int i = 0; i < names.Length; i++)
			data.Creatures[i] = new CreatureData.CreatureDataStruct
			{
				Name = names[i],
				LevelStartSprite = new Sprite { name = names[i] + "_start" },
				LevelWonSprite = new Sprite { name = names[i] + "_won" },
				LevelLoseSprite = new Sprite { name = names[i] + "_lose" },
				TutorialSprite = new Sprite { name = names[i] + "_tutorial" },
			};
		return data;
	}

	// Where the templates the inspector lists refer to live (prefab assets, not scene objects)
	const string TemplatePath = "UI/Templates/";

	// Sets the CasualUIManager's inspector lists: its window and action templates.
	public static void Wire(CasualUIManager manager)
	{
		FieldInfo windows = typeof(CasualUIManager).GetField("windowTemplates", Fields);
		Array windowEntries = Array.CreateInstance(windows.FieldType.GetElementType(), s_windowTemplates.Count);
		int i = 0;
		foreach (KeyValuePair<string, string[]> template in s_windowTemplates)
			windowEntries.SetValue(Entry(windows.FieldType.GetElementType(), template.Key, Resources.Load<GameObject>(TemplatePath + template.Key), "template"), i++);
		windows.SetValue(manager, windowEntries);

		FieldInfo actions = typeof(CasualUIManager).GetField("actionTemplates", Fields);
		Array actionEntries = Array.CreateInstance(actions.FieldType.GetElementType(), s_actionTemplates.Count);
		i = 0;
		foreach (KeyValuePair<string, Type> template in s_actionTemplates)
			actionEntries.SetValue(Entry(actions.FieldType.GetElementType(), template.Key, Resources.Load<GameObject>(TemplatePath + template.Key), "template"), i++);
		actions.SetValue(manager, actionEntries);
	}

	// A window: canvas, blocker, title, close button, the content area (content above, actions below), attachments.
	static GameObject BuildWindow(string name, string[] attachmentNames)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>();
		go.AddComponent<Canvas>();
		Window window = go.AddComponent<Window>();
		Set(window, "animator", go.AddComponent<Animator>());
		if (name != UITemplate.OutOfMovesFloater) // the out-of-moves floater waits for its buy or close button
			go.AddComponent<AutoClosingAnimation>();

		GameObject blocker = Child(go, "Blocker");
		blocker.AddComponent<Image>().color = new Color(0, 0, 0, 0.5f);
		GameObject title = Child(go, "Title");
		Set(window, "blocker", blocker);
		Set(window, "title", title.GetComponent<RectTransform>());
		Set(window, "titleText", Child(title, "TitleText").AddComponent<TextMeshProUGUI>());
		Set(window, "closeButton", Button(Child(go, "Close"), typeof(ActionButton)));

		if (name == UITemplate.HighscoreDialog)
			BuildHighScores(go);

		GameObject area = Child(go, "ContentArea");
		ContentHandler handler = area.AddComponent<ContentHandler>();
		RectTransform content = Child(area, "Content").GetComponent<RectTransform>();
		content.anchorMin = new Vector2(0, 0.25f);
		RectTransform actions = Child(area, "Actions").GetComponent<RectTransform>();
		actions.anchorMax = new Vector2(1, 0.25f);
		Set(handler, "contentArea", area.GetComponent<RectTransform>());
		Set(handler, "contentContainer", content);
		Set(handler, "actionsContainer", actions);
		Set(window, "contentHandler", handler);

		FieldInfo field = typeof(Window).GetField("attachments", Fields);
		Array attachments = Array.CreateInstance(field.FieldType.GetElementType(), attachmentNames.Length);
		for (int i = 0; i < attachmentNames.Length; i++)
		{
			GameObject attachment = Child(go, attachmentNames[i]);
			if (attachmentNames[i] == "Character" || attachmentNames[i] == "Background" || attachmentNames[i] == "AnimalImage")
				attachment.AddComponent<Image>();
			if (attachmentNames[i] == "HCPanel" && name == UITemplate.OutOfMovesFloater)
				attachment.AddComponent<HardCurrencyPanelView>();
			if (attachmentNames[i] == "StarsBar")
			{
				StarsBarView stars = attachment.AddComponent<StarsBarView>();
				Set(stars, "StarsBackground", Child(attachment, "StarsBackground"));
				Set(stars, "Stars", Child(attachment, "Stars"));
				Set(stars, "_skeletonAnimation", Child(attachment, "StarsAnimation").AddComponent<SkeletonAnimation>());
			}
			attachments.SetValue(Entry(field.FieldType.GetElementType(), attachmentNames[i], attachment, "attachment"), i);
		}
		field.SetValue(window, attachments);
		return go;
	}

	// The high scores beside a level's dialogs: the friends' rows, the invite and connect buttons (labelled).
	static void BuildHighScores(GameObject window)
	{
		HighScoresView view = Child(window, "HighScores").AddComponent<HighScoresView>();
		WireFields(view, 0);
		foreach (string button in new[] { "buttonInvite:OnInviteFriendsButtonClicked", "buttonConnect:OnFacebookConnectButtonClicked" })
		{
			string[] parts = button.Split(':');
			GameObject go = ((Component)Get(view, parts[0])).gameObject;
			Child(go, "Text").AddComponent<TextMeshProUGUI>();
			MapScenes.OnClickCall call = go.AddComponent<MapScenes.OnClickCall>();
			call.Target = view;
			call.Method = parts[1];
		}
		GiveCells((RecyclingScrollView)Get(view, "DataList"), "HighScoreCell");
	}

	static object Entry(Type entryType, string name, GameObject go, string goField)
	{
		object entry = Activator.CreateInstance(entryType);
		entryType.GetField("name").SetValue(entry, name);
		entryType.GetField(goField).SetValue(entry, go);
		return entry;
	}

	// An action: a button (or toggle) with its action component and a text.
	static GameObject BuildAction(string name, Type actionType)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>();
		Button(go, actionType);
		return go;
	}

	static Component Button(GameObject go, Type actionType)
	{
		if (actionType == typeof(ActionToggle))
			go.AddComponent<Toggle>();
		else
			go.AddComponent<Button>();
		Component action = Add(go, actionType);
		Set(action, "text", Child(go, "Text").AddComponent<TextMeshProUGUI>());
		if (actionType == typeof(ActionButtonIcon))
			((ActionButtonIcon)action).IconHolder = Child(go, "Icon").AddComponent<Image>();
		if (actionType == typeof(ActionButtonSecondaryText))
			Set(action, "secondaryText", Child(go, "SecondaryText").AddComponent<TextMeshProUGUI>());
		return action;
	}

	// A dialog content: its view with the objects its fields name, and the buttons the prefab wires to the view.
	static GameObject BuildContent(string path, string viewName)
	{
		GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		go.AddComponent<RectTransform>();
		if (viewName == null)
		{
			go.AddComponent<Image>();
			return go;
		}
		Component view = Add(go, typeof(WelcomeScreenView).Assembly.GetType(viewName, true));
		WireFields(view, 0);

		// Buttons and toggles the prefab wires to the view's methods
		switch (viewName)
		{
			case "OutOfMovesFloaterView":
				OnClick(go, "Buy", view, "OnButtonClicked");
				OnClick(go, "CloseFloater", view, "OnCloseClicked");
				break;
			case "TutorialDialogView":
				// The tutorial's animation fits itself to the dialog's holder
				GameObject animation = ((TutorialDialogView)view).SkeletonAnimation.gameObject;
				animation.AddComponent<MeshRenderer>();
				animation.AddComponent<TutorialUIAttachment>().TutorialAnimationHolder = go.GetComponent<RectTransform>();
				break;
			case "Pz.UI.HardCurrencyShop.HardCurrencyShopDialog":
				// the shop cell prefab (an active asset outside the dialog) with its texts, buy button and five product icons
				Component cell = (Component)Get(Get(view, "shopList"), "cellPrefab");
				cell.transform.SetParent(null, false);
				cell.gameObject.name = "ShopCell";
				cell.gameObject.SetActive(true);
				WireFields(cell, 0);
				Image[] icons = (Image[])Get(cell, "_icons");
				for (int i = 0; i < icons.Length; i++)
					icons[i] = Child(cell.gameObject, "Icon" + i).AddComponent<Image>();
				((Component)Get(cell, "_button")).gameObject.name = "BuyPackage";
				break;
			case "OfferStarterPackageDialogView":
				// the buy button around the portrait dialog's price text
				Transform price = ((Component)Get(Get(view, "DialogPortrait"), "BuyButton")).transform;
				price.SetParent(OnClick(price.parent.gameObject, "Buy", view, "BuyButtonClicked").transform, false);
				// the package content's row template: an item's icon and count
				WireFields(Add((GameObject)Get(Get(view, "DataListPortrait"), "itemRendererTemplate"), typeof(PayoutListItemRenderer)), 0);
				break;
			case "SuggestAppRatingDialog":
				IList stars = (IList)Get(view, "stars");
				for (int i = 1; i <= 5; i++)
				{
					Toggle star = Child(go, "Star" + i).AddComponent<Toggle>();
					star.onValueChanged.AddListener(on => ((SuggestAppRatingDialog)view).CheckSubmitButtonState());
					stars.Add(star);
				}
				break;
			case "FacebookFriendsDialogView":
				// the tabs move between two holders beside them, not under them; their buttons named apart
				RectTransform active = Child(go, "ActiveTabs").GetComponent<RectTransform>(), inactive = Child(go, "InactiveTabs").GetComponent<RectTransform>();
				foreach (string tab in new[] { "tabAll", "tabIngame", "tabInvitables" })
				{
					Set(Get(view, tab), "activeTabHolder", active);
					Set(Get(view, tab), "inactiveTabHolder", inactive);
					((Component)Get(Get(view, tab), "button")).gameObject.name = tab + "Button";
				}
				GiveCells((RecyclingScrollView)Get(view, "friendlist"), "FacebookFriendCell");
				break;
			case "PurchaseBoosterDialogView":
				// its three bundle slots: amount, price, "popular" banner and the buy button with its label
				TextMeshProUGUI[] amounts = new TextMeshProUGUI[3], prices = new TextMeshProUGUI[3], labels = new TextMeshProUGUI[3];
				GameObject[] banners = new GameObject[3];
				Button[] buys = new Button[3];
				for (int i = 0; i < 3; i++)
				{
					GameObject slot = Child(go, "Slot" + i);
					amounts[i] = Child(slot, "Amount").AddComponent<TextMeshProUGUI>();
					prices[i] = Child(slot, "Price").AddComponent<TextMeshProUGUI>();
					banners[i] = Child(slot, "Popular");
					buys[i] = Child(slot, "Buy" + i).AddComponent<Button>();
					labels[i] = Child(buys[i].gameObject, "Text").AddComponent<TextMeshProUGUI>();
				}
				Set(view, "slotsAmounts", amounts);
				Set(view, "slotsPrices", prices);
				Set(view, "slotsBanners", banners);
				Set(view, "slotsButtons", buys);
				Set(view, "slotsButtonTexts", labels);
				break;
		}
		return go;
	}

	static GameObject OnClick(GameObject parent, string name, Component view, string method)
	{
		return MapScenes.ClickCalls(Child(parent, name), view, method).gameObject;
	}

	// As the prefab's inspector sets them: each serialized field naming an object gets a child of that name holding
	// it (the game's own components get theirs in turn); lists, arrays and serializable classes are never null.
	static void WireFields(Component c, int depth)
	{
		for (Type t = c.GetType(); t != null && t.Assembly == typeof(WelcomeScreenView).Assembly && t.Namespace?.StartsWith("strange") != true && t.Namespace?.StartsWith("UnityEngine") != true; t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(Fields))
			{
				if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(c) != null)
					continue;
				Type ft = f.FieldType;
				if (ft == typeof(GameObject))
					f.SetValue(c, Child(c.gameObject, f.Name));
				else if (ft == typeof(Transform) || ft == typeof(RectTransform))
					f.SetValue(c, Child(c.gameObject, f.Name).transform);
				else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract)
				{
					GameObject child = Child(c.gameObject, f.Name);
					if (f.Name.Contains("Prefab", StringComparison.OrdinalIgnoreCase))
						child.SetActive(false);
					Component component = Add(child, ft);
					f.SetValue(c, component);
					if (depth < 2 && !IsEngineType(ft))
						WireFields(component, depth + 1);
				}
				else if (ft.IsArray)
					f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
					f.SetValue(c, Activator.CreateInstance(ft));
				else if (ft.IsClass && ft.IsDefined(typeof(SerializableAttribute)) && ft.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(c, Activator.CreateInstance(ft));
			}
		}
	}

	static bool IsEngineType(Type t)
	{
		string ns = t.Namespace ?? "";
		return ns.StartsWith("UnityEngine") || ns.StartsWith("TMPro") || ns.StartsWith("Spine") || t == typeof(SkeletonAnimation);
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>();
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	// AddComponent by type; the components it requires come first (as Unity adds them), and a progress bar gets the slider it drives
	static Component Add(GameObject go, Type type)
	{
		for (Type t = type; t != null; t = t.BaseType)
			foreach (CustomAttributeData a in t.GetCustomAttributesData())
				if (a.AttributeType == typeof(RequireComponent) && !Has(go, (Type)a.ConstructorArguments[0].Value) && (Type)a.ConstructorArguments[0].Value != typeof(RectTransform))
					Add(go, (Type)a.ConstructorArguments[0].Value);
		if (type == typeof(ProgressBar))
			go.AddComponent<Slider>();
		return go.AddComponent(type);
	}

	static bool Has(GameObject go, Type type)
	{
		return typeof(GameObject).GetMethod("GetComponent", Type.EmptyTypes).MakeGenericMethod(type).Invoke(go, null) != null;
	}

	static FieldInfo Field(Type t, string name)
	{
		for (; t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, Fields);
			if (f != null)
				return f;
		}
		throw new MissingFieldException(name);
	}

	internal static void Set(object target, string name, object value)
	{
		Field(target.GetType(), name).SetValue(target, value);
	}

	internal static object Get(object target, string name)
	{
		return Field(target.GetType(), name).GetValue(target);
	}
}

// The windows' animator controllers: an "...Auto" appear animation (the floaters') plays for a while and then
// closes its window, as its last animation event does in the game's assets.
public class AutoClosingAnimation : MonoBehaviour
{
	const float Duration = 2f;

	float _shown = -1f;

	void Update()
	{
		Animator animator = GetComponent<Animator>();
		if (_shown < 0f)
		{
			foreach (string trigger in animator.m_triggers)
				if (trigger.EndsWith("Auto"))
					_shown = Time.time;
			animator.m_triggers.Clear();
		}
		else if (Time.time - _shown >= Duration)
		{
			_shown = float.MaxValue;
			Com.ElroRia.CasualUI.CasualUIManager.Instance.DestroyWindow(gameObject.name);
		}
	}
}
