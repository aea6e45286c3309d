// The LoadingScreen and SagaMap scenes and the map's prefabs, holding only the GameObjects and components the code looks up.
using System;
using System.Reflection;
using Assets.Scripts.com.elroria.Game.Board.Views;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class MapScenes
{
	// The level nodes of the first chapter: one per level the map balancing ships.
	const int ChapterNodes = 15;
	// The avatar walks the chapter's path from position 0 (before the first node) to 16 (the chapter's exit).
	const int PathPositions = 16;
	const float NodeSpacing = 100f;

	public static void Register()
	{
		SceneManager.RegisterScene(SceneConstants.Loading, BuildLoadingScreen);
		SceneManager.RegisterScene(SceneConstants.SagaMap, BuildSagaMap);
		Resources.RegisterPrefab("SagaMap/EpisodesHolder", BuildEpisodesHolder);
		Resources.RegisterPrefab("SagaMap/Episodes/Chapter 1", BuildChapter);
		Resources.RegisterPrefab("SagaMap/LevelNode", BuildLevelNode);
		Resources.RegisterPrefab("SagaMap/AvatarPlayer", BuildAvatarPlayer);
		Resources.RegisterPrefab("SagaMap/AvatarFriend", BuildAvatarFriend);
	}

	// SceneLoader finds the GameObject "LoadingScreenContext" and shows or hides it around each load.
	static void BuildLoadingScreen()
	{
		GameObject root = Inactive("LoadingScreenContext");
		root.AddComponent<LoadingScreenBootstrap>();
		LoadingScreenView view = Child(root, "LoadingScreen").AddComponent<LoadingScreenView>();
		UiPrefabs.Set(view, "_text", Child(view.gameObject, "HintText").AddComponent<TextMeshProUGUI>());
		UiPrefabs.Set(view, "_image", Child(view.gameObject, "HintImage").AddComponent<Image>());
		UiPrefabs.Set(view, "_slider", Child(view.gameObject, "Slider").AddComponent<Slider>());
		root.SetActive(true);
	}

	// The context view holds the labelled canvas (its label and transform as the scene keeps them), the scrolling map and the HUD panels.
	static void BuildSagaMap()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		GameObject root = Inactive("SagaMapContext");
		root.AddComponent<SagaMapBootstrap>();
		GameObject canvas = Child(root, CanvasEnum.SagaMap.ToString());
		canvas.AddComponent<Canvas>();
		CanvasLabel label = canvas.AddComponent<CanvasLabel>();
		label.Label = CanvasEnum.SagaMap;
		label.CanvasTransform = canvas.transform;

		GameObject map = Child(canvas, "Map");
		MapView mapView = map.AddComponent<MapView>();
		GameObject content = Child(map, "Content");
		mapView.Content = content.AddComponent<RectTransform>();
		map.AddComponent<ScrollRect>().content = mapView.Content;

		GameObject hardCurrency = Child(canvas, "HardCurrencyPanel");
		HardCurrencyPanelView hardCurrencyView = hardCurrency.AddComponent<HardCurrencyPanelView>();
		UiPrefabs.Set(hardCurrencyView, "_button", hardCurrency.AddComponent<Button>());
		UiPrefabs.Set(hardCurrencyView, "_text", Child(hardCurrency, "HardCurrencyAmount").AddComponent<TextMeshProUGUI>());

		GameObject lives = Child(canvas, "LivesPanel");
		LivesPanelView livesView = lives.AddComponent<LivesPanelView>();
		UiPrefabs.Set(livesView, "_button", ClickCalls(lives, livesView, "OnPanelClick"));
		GameObject timer = Child(lives, "LivesTimer");
		UiPrefabs.Set(livesView, "_timerPanel", timer);
		UiPrefabs.Set(livesView, "_endlessIcon", Child(lives, "LivesEndless"));
		UiPrefabs.Set(livesView, "_amountTxt", Child(lives, "LivesAmount").AddComponent<TextMeshProUGUI>());
		UiPrefabs.Set(livesView, "_timeTxt", Child(timer, "LivesTime").AddComponent<TextMeshProUGUI>());

		GameObject settings = Child(canvas, "SettingsButton");
		ClickCalls(settings, settings.AddComponent<SettingsButtonView>(), "OnPressedDispatcher");
		GameObject social = Child(canvas, "SocialButton");
		ClickCalls(social, social.AddComponent<SocialButtonView>(), "OnPressedDispatcher");

		BuildMessageCenter(canvas);

		GameObject xPromo = Child(canvas, "XPromoPanel");
		UiPrefabs.Set(xPromo.AddComponent<XPromoPanelView>(), "_button", xPromo.AddComponent<Button>());

		GameObject offers = Child(canvas, "OfferPanel");
		OfferPanelView offerView = offers.AddComponent<OfferPanelView>();
		GameObject offerContent = Child(offers, "OfferContent");
		UiPrefabs.Set(offerView, "_content", offerContent.transform);
		GameObject item = Child(offerContent, "OfferItem");
		item.SetActive(false);
		StarterPackListItemRenderer itemRenderer = item.AddComponent<StarterPackListItemRenderer>();
		ClickCalls(item, itemRenderer, "SelectItem");
		UiPrefabs.Set(itemRenderer, "DesscriptionText", Child(item, "OfferDescription").AddComponent<TextMeshProUGUI>());
		UiPrefabs.Set(itemRenderer, "TimeCounter", Child(item, "OfferTime").AddComponent<TextMeshProUGUI>());
		UiPrefabs.Set(offerView, "_itemTemplate", itemRenderer);

		root.SetActive(true);
	}

	// The message center panel (portrait and landscape halves alike): its tab, list, unread count, accept-all and status.
	static void BuildMessageCenter(GameObject canvas)
	{
		GameObject panel = Child(canvas, "MessageCenterPanel");
		MessageCenterPanelView view = panel.AddComponent<MessageCenterPanelView>();
		view.blocker = Child(panel, "Blocker");
		view.blocker.AddComponent<CanvasGroup>();
		view.blocker.AddComponent<Animator>();
		ClickCalls(view.blocker, view, "OnBlockerClicked");
		ClickCalls(Child(panel, "MessageCenterButton"), view, "OnMessageCenterClicked");
		foreach (string side in new[] { "Portrait", "Landscape" })
		{
			GameObject half = Child(panel, side);
			UiPrefabs.Set(view, "animator" + side, half.AddComponent<Animator>());
			GameObject tab = Child(half, "MessageCenterTab" + side);
			MessageCenterTab tabView = tab.AddComponent<MessageCenterTab>();
			UiPrefabs.Set(tabView, "Tab", tab.AddComponent<Image>());
			UiPrefabs.Set(tabView, "Background", Child(tab, "Background"));
			GameObject content = Child(tab, "Content");
			UiPrefabs.Set(tabView, "Content", content);
			UiPrefabs.Set(view, "TabMessageCenter" + side, tabView);
			MessageCenterList list = Child(content, "MessageList" + side).AddComponent<MessageCenterList>();
			UiPrefabs.Set(list, "objectLoading", Child(list.gameObject, "Loading"));
			UiPrefabs.Set(list, "objectEmpty", Child(list.gameObject, "Empty"));
			UiPrefabs.Set(list, "rootTransform", Child(list.gameObject, "Cells").AddComponent<RectTransform>());
			UiPrefabs.GiveCells(list, "MessageCenterCell");
			UiPrefabs.Set(view, "DataList" + side, list);
			GameObject count = Child(half, "NotificationCount" + side);
			Child(count, "UnreadCount").AddComponent<TextMeshProUGUI>();
			UiPrefabs.Set(view, "NotificationCount" + side, count);
			UiPrefabs.Set(view, "AcceptAll" + side, ClickCalls(Child(content, "AcceptAll" + side), view, "OnAcceptAllClicked"));
			UiPrefabs.Set(view, "OnlinePanel" + side, Child(content, "Online" + side));
			GameObject offline = Child(content, "Offline" + side);
			UiPrefabs.Set(view, "OfflinePanel" + side, offline);
			GameObject connect = Child(offline, "FacebookConnect" + side);
			ClickCalls(connect, view, "OnConnectClicked");
			UiPrefabs.Set(view, "OfflinePanel" + side + "FacebookButton", connect);
			UiPrefabs.Set(view, "LabelStatus" + side, Child(content, "Status" + side).AddComponent<TextMeshProUGUI>());
		}
	}

	// One per episode under the map's content: the episode's button, its folded preview and the place its chapter loads into.
	static GameObject BuildEpisodesHolder()
	{
		GameObject holder = new GameObject("EpisodesHolder");
		holder.AddComponent<LayoutElement>();
		EpisodeView view = holder.AddComponent<EpisodeView>();
		ClickCalls(holder, view, "DispatchOnPressed");
		GameObject chapterContent = Child(holder, "ChapterContent");
		chapterContent.SetActive(false);
		view.ChapterContent = chapterContent.transform;
		GameObject selection = Child(holder, "ChapterSelection");
		selection.AddComponent<CanvasGroup>();
		view.ChapterSelection = selection.transform;
		UiPrefabs.Set(view, "_buttonBackGround", selection.AddComponent<Image>());
		UiPrefabs.Set(view, "_buttonCheckmark", Child(selection, "Checkmark").AddComponent<Image>());
		UiPrefabs.Set(view, "_buttonLock", Child(selection, "Lock").AddComponent<Image>());
		UiPrefabs.Set(view, "_unfoldedWidths", new float[0]);
		return holder;
	}

	// The first chapter's map: the places of its level nodes and the path the avatar walks, a node every third spline point.
	static GameObject BuildChapter()
	{
		GameObject chapter = new GameObject("Chapter 1");
		GameObject nodes = Child(chapter, "LevelNodes");
		for (int i = 1; i <= ChapterNodes; i++)
			Child(nodes, "Node " + i).transform.localPosition = new Vector3(i * NodeSpacing, 0f, 0f);
		BezierSpline spline = Child(chapter, "Path").AddComponent<BezierSpline>();
		spline.points = new Vector3[PathPositions * 3 + 1];
		for (int i = 0; i < spline.points.Length; i++)
			spline.points[i] = new Vector3(i * NodeSpacing / 3f, 0f, 0f);
		return chapter;
	}

	static GameObject BuildLevelNode()
	{
		GameObject node = new GameObject("LevelNode");
		LevelNodeView view = node.AddComponent<LevelNodeView>();
		ClickCalls(node, view, "OnPressedDispatcher");
		view.GoalMaterials = new LevelNodeView.GoalOutlineMaterial[0];
		UiPrefabs.Set(view, "_label", Child(node, "Label").AddComponent<TextMeshPro>());
		UiPrefabs.Set(view, "_skeletonAnimation", Child(node, "Node").AddComponent<SkeletonAnimation>());
		return node;
	}

	static GameObject BuildAvatarPlayer()
	{
		GameObject avatar = new GameObject("AvatarPlayer");
		GameObject picture = Child(avatar, "picture");
		picture.AddComponent<Image>();
		picture.AddComponent<SpriteRenderer>();
		return avatar;
	}

	static GameObject BuildAvatarFriend()
	{
		GameObject avatar = new GameObject("AvatarFriend");
		FriendsAvatarView view = avatar.AddComponent<FriendsAvatarView>();
		UiPrefabs.Set(view, "_button", ClickCalls(avatar, view, "OnPanelClick"));
		UiPrefabs.Set(view, "_checkMark", Child(avatar, "CheckMark"));
		UiPrefabs.Set(view, "_plusIcon", Child(avatar, "PlusIcon"));
		UiPrefabs.Set(view, "_userImage", Child(avatar, "UserImage").AddComponent<Image>());
		return avatar;
	}

	// The map's level nodes as the player sees them: number, status and the node's animation (its stars); the avatar's node, the locked episodes.
	public static string Describe()
	{
		var text = new System.Text.StringBuilder();
		FieldInfo animationName = typeof(Spine.TrackEntry).GetField("AnimationName", BindingFlags.Instance | BindingFlags.NonPublic);
		foreach (LevelNodeView node in UnityEngine.Object.FindObjectsOfType<LevelNodeView>())
		{
			Spine.TrackEntry entry = node.GetComponentInChildren<SkeletonAnimation>().state.GetCurrent(0);
			text.AppendLine(node.name + ": level " + node.GetComponentInChildren<TextMeshPro>().text + ", " + node.Status
				+ (entry != null ? " (" + animationName.GetValue(entry) + ")" : ""));
		}
		// The node the player's avatar stands on (its path position n is the chapter's n-th node) and the locked episodes
		AvatarView avatar = UnityEngine.Object.FindObjectOfType<AvatarView>();
		Transform chapterNodes = avatar != null ? avatar.transform.parent.Find("LevelNodes") : null;
		if (chapterNodes != null)
			text.AppendLine("avatar: " + (avatar.currentPosition >= 1 && avatar.currentPosition <= chapterNodes.childCount
				? "on " + chapterNodes.GetChild(avatar.currentPosition - 1).GetComponentInChildren<LevelNodeView>().name
				: "path position " + avatar.currentPosition));
		EpisodeView[] episodes = UnityEngine.Object.FindObjectsOfType<EpisodeView>();
		if (episodes.Length > 0)
		{
			var locked = new System.Collections.Generic.List<int>();
			foreach (EpisodeView episode in episodes)
				if (episode.transform.Find("ChapterSelection/Lock").GetComponent<Image>().enabled)
					locked.Add(episode.Id + 1);
			locked.Sort();
			text.AppendLine("locked episodes: " + (locked.Count > 0 ? string.Join(", ", locked) : "none"));
		}
		return text.ToString();
	}

	static GameObject Inactive(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	internal static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	// A Button whose click calls a method of a component, as the scene wires it in the inspector.
	internal static Button ClickCalls(GameObject go, Component target, string method)
	{
		OnClickCall call = go.AddComponent<OnClickCall>();
		call.Target = target;
		call.Method = method;
		return go.AddComponent<Button>();
	}

	// The inspector's persistent click listener: a copy made by Instantiate wires its own button to its own target.
	internal class OnClickCall : MonoBehaviour
	{
		public Component Target;
		public string Method;

		void Awake()
		{
			MethodInfo method = Target.GetType().GetMethod(Method);
			GetComponent<Button>().onClick.AddListener(() => method.Invoke(Target, null));
		}
	}
}
