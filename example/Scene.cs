// The game's scene, built in code as the scene file would hold it: every object is made under the
// inactive canvas and its fields are set, then the canvas is shown, so each script wakes with its
// fields set. With a server, the store pages and the cross promotion are asked of it.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	/// <summary>
	/// Root of everything Build makes; it stays null until Build has run, so Show(canvas.transform,
	/// ...) needs Build first.
	/// </summary>
	public static GameObject canvas;

	public static GameObject Build(string server)
	{
		canvas = new GameObject("Canvas");
		// While the canvas is inactive, AddComponent wakes no script, because it wakes one at once
		// only when its object is active in the hierarchy; every Awake and OnEnable here waits for
		// the SetActive(true) at the end of Build.
		canvas.SetActive(false);
		// Sized as a CanvasScaler matching a 1080-wide reference would size it.
		RectTransform canvasRT = RectOf(canvas);
		// Height follows the screen's aspect at a fixed width of 1080: the default 1080x1920
		// screen gives 1080x1920, --screen 720x1280 gives 1080 * 1280 / 720 = 1920, and 1080x2340
		// gives 2340.
		canvasRT.sizeDelta = new Vector2(1080f, 1080f * Screen.height / Screen.width);
		Transform root = canvas.transform;

		// GameManager is the canvas's first child, so when the canvas is shown its Awake runs
		// before any later sibling's and GameManager.Instance is set before their Awake and
		// OnEnable.
		GameManager manager = Make("GameManager", root).AddComponent<GameManager>();
		Make("AudioClick", root).AddComponent<AudioSource>();
		Make("Ads", root).AddComponent<AppodealInitializer>();
		Make("Notifications", root).AddComponent<NotifSystem>();

		// Home: the mode buttons, 628 wide each, in a scroll view.
		GameObject home = Make("Home", root);
		GameObject title = Make("Title", home.transform, 800f, 200f);
		title.AddComponent<Image>();
		ColorLerp pulse = title.AddComponent<ColorLerp>();
		// The colours go through Set, which writes a field by name whatever its access; a renamed
		// field makes Set throw.
		Set(pulse, "m_FromColor", new Color(1f, 1f, 1f));
		Set(pulse, "m_ToColor", new Color(1f, 0.8f, 0f));
		GameObject scrollView = Make("ScrollView", home.transform, 1080f, 1300f);
		// 5 * 628 = 3140 wide, one 628-wide slot for each mode button.
		GameObject content = Make("Content", scrollView.transform, 5 * 628f, 1300f);
		// One button for each GamePlayType value, in declared order: Normal, Pulse, Spin,
		// Endurance, Arcade. The button is named after its type, so "click Spin" presses the
		// third. Only the first three (i < 3) get a Text Stars label, and unlockOnStarsNr steps by
		// 20, giving thresholds of 0, 20, 40, 60 and 80 stars.
		for (int i = 0; i < 5; i++)
		{
			GamePlay.GamePlayType type = (GamePlay.GamePlayType)i;
			GameObject b = ModeButton(type.ToString(), content.transform, i < 3);
			ButtonGameMode mode = b.AddComponent<ButtonGameMode>();
			mode.gameType = type;
			mode.unlockOnStarsNr = 20 * i;
			// FindChild looks only at direct children, by the names ModeButton gave them; a name
			// changed on one side gives null here and a NullReferenceException on GetComponent.
			mode.text = b.transform.FindChild("Text Name").GetComponent<Text>();
			mode.lockText = b.transform.FindChild("Text Unlock Nr").GetComponent<Text>();
			mode.lockImage = b.transform.FindChild("Image Lock").GetComponent<Image>();
			mode.underline = Make("Underline", b.transform, 400f, 10f).AddComponent<Image>();
			// ModeButton adds no listener, so the click is wired here once the ButtonGameMode
			// exists.
			b.GetComponent<Button>().onClick.AddListener(mode.OnClick);
		}
		OlympicGamePack olympics = home.AddComponent<OlympicGamePack>();
		olympics.buttonsContent = RectOf(content);
		// Olympics joins Content as its sixth child, with a stars label like the first three
		// modes, and starts hidden.
		olympics.buttonOlympics = ModeButton("Olympics", content.transform, true);
		olympics.buttonOlympics.SetActive(false);
		olympics.buttonFBLike = MakeButton("ButtonFBLike", home.transform, 400f, 120f, olympics.GoToFB);
		olympics.scrollSnap = scrollView.AddComponent<HorizontalScrollSnap>();
		HomeSizeFit fit = home.AddComponent<HomeSizeFit>();
		fit.canvas = canvasRT;
		fit.buttonsContent = RectOf(content);
		fit.buttonsScrollView = RectOf(scrollView);
		fit.buttonEnableOlympics = RectOf(olympics.buttonFBLike);
		// Home's back button has no screen to return to and has exitGame set; its ExitApp and Back
		// also answer the exit panel's Yes and No.
		ButtonBack homeBack = Back(home, null);
		homeBack.exitGame = true;
		Star(home, false);

		GameObject levels = Make("Levels", root);
		// Each screen after Home is made inactive before its scripts are added, so those scripts
		// wake when that screen is first shown, not when the canvas is.
		levels.SetActive(false);
		Back(levels, home);
		Star(levels, false);
		// Two packs of 20 buttons, named "Level 1-1" to "Level 2-20". Pack and level numbers start
		// at 1, and pack p sits at index p - 1 of the array GamePlay gets.
		GameObject[] packs = new GameObject[2];
		for (int p = 1; p <= packs.Length; p++)
		{
			packs[p - 1] = Make("Pack " + p, levels.transform, 1080f, 1400f);
			for (int n = 1; n <= 20; n++)
			{
				GameObject b = Make("Level " + p + "-" + n, packs[p - 1].transform, 200f, 200f);
				b.AddComponent<Button>();
				LevelButton level = b.AddComponent<LevelButton>();
				level.packNr = p;
				level.details = new LevelDetails { levelNr = n };
				level.text = Label("Text", b.transform, "");
				level.stars = new GameObject[] { Make("Star 1", b.transform), Make("Star 2", b.transform), Make("Star 3", b.transform) };
				level.perfect50 = Make("Perfect", b.transform);
				b.GetComponent<Button>().onClick.AddListener(level.OnClick);
			}
		}

		GameObject selected = Make("LevelSelected", root);
		selected.SetActive(false);
		LevelSelected levelSelected = selected.AddComponent<LevelSelected>();
		levelSelected.text = Label("Text", selected.transform, "");

		GameObject play = Make("LevelPlay", root);
		play.SetActive(false);
		play.AddComponent<GamePlay>().levelsPacks = packs;
		levelSelected.nextScreen = play;
		Back(play, levels);
		Star(play, true);

		GameObject shop = Make("Shop", root);
		shop.SetActive(false);
		Back(shop, null);
		InAppPurchaseScreen shopScreen = shop.AddComponent<InAppPurchaseScreen>();
		shopScreen.starsNrText = Label("Stars", shop.transform, "");
		shopScreen.powerUps = Make("PowerUps", shop.transform, 1000f, 600f);
		shopScreen.powerUps.SetActive(false);
		GameObject noAds = MakeButton("ButtonNoAds", shop.transform, 900f, 200f, null);
		RectOf(noAds).anchoredPosition = new Vector2(0f, -300f);
		noAds.AddComponent<InAppPurchaseButton>().canvas = canvasRT;
		AskForReviewSystem review = shop.AddComponent<AskForReviewSystem>();
		review.inAppPurchase = shopScreen;
		MakeButton("ButtonReview", shop.transform, 600f, 150f, review.GoToReview);

		GameObject exitPanel = Make("ExitPanel", root, 900f, 600f);
		exitPanel.SetActive(false);
		MakeButton("ButtonYes", exitPanel.transform, 300f, 150f, homeBack.ExitApp);
		MakeButton("ButtonNo", exitPanel.transform, 300f, 150f, homeBack.Back);

		PopUpEffect newsPopUp = PopUp("News", root);
		Label("Text", newsPopUp.transform, "What's new");
		News news = newsPopUp.gameObject.AddComponent<News>();
		Set(news, "newsPopUp", newsPopUp);
		MakeButton("ButtonLetsPlay", newsPopUp.transform, 400f, 150f, news.HandleLetsPlay);

		PopUpEffect updatePopUp = PopUp("UpdateNotifier", root);
		Label("Text", updatePopUp.transform, "A new version is available");
		CheckForUpdate update = updatePopUp.gameObject.AddComponent<CheckForUpdate>();
		update.updateNotifier = updatePopUp;
		if (server != null)
		{
			update.googlePlayUrl = server + "/store.html";
			update.itunesUrl = server + "/store.html";
		}

		PopUpEffect promoPopUp = PopUp("CrossPromotion", root);
		CrossPromotion promo = promoPopUp.gameObject.AddComponent<CrossPromotion>();
		GameObject promoImage = MakeButton("PromoImage", promoPopUp.transform, 900f, 1600f, promo.HandleClick);
		Set(promo, "m_PopUp", promoPopUp);
		Set(promo, "m_Image", promoImage.AddComponent<RawImage>());
		Set(promo, "m_ImageRT", RectOf(promoImage));
		Set(promo, "m_CanvasRT", canvasRT);
		if (server != null)
			Set(promo, "m_Url", server + "/game.php");

		// The screen fields are filled before the canvas is shown, so a script reading
		// GameManager.Instance in Awake or OnEnable finds them set. levelPlay and gamePlay are the
		// same object, and GamePlay.Instance reads levelPlay.
		manager.home = home;
		manager.levels = levels;
		manager.levelSelected = selected;
		manager.levelPlay = play;
		manager.gamePlay = play;
		manager.inAppPurchase = shop;
		manager.exitPanel = exitPanel;
		// Wakes the scripts on every active object, going through each child's subtree in the
		// order the children were made; screens set inactive stay asleep along with their
		// children.
		canvas.SetActive(true);
		return canvas;
	}

	// A click on the active button of that name.
	public static void Click(string name)
	{
		// Find matches only objects active in the hierarchy, taking the earliest made. Several
		// screens hold a ButtonBack and a ButtonStar, so these names reach whichever active screen
		// was built first.
		GameObject go = GameObject.Find(name);
		// The bool conversion of Object counts a destroyed object as missing, just as it does a
		// null one.
		Button button = go ? go.GetComponent<Button>() : null;
		if (!button)
			Console.WriteLine("No active button " + name);
		else if (!button.IsInteractable())
			Console.WriteLine(name + " is not interactable");
		else
			button.onClick.Invoke();
	}

	// Each active object, indented, with what a player sees of it.
	public static void Show(Transform t, string indent)
	{
		// An inactive object hides its whole subtree, children included.
		if (!t.gameObject.activeSelf)
			return;
		string line = indent + t.name;
		// The cast holds because every GameObject carries a RectTransform. A 0x0 size, Make's
		// default, is left off: Title prints as "Title 800x200", while AudioClick prints with no
		// size.
		Vector2 size = ((RectTransform)t).sizeDelta;
		if (size.x != 0f || size.y != 0f) line += string.Format(CultureInfo.InvariantCulture, " {0}x{1}", size.x, size.y);
		Text text = t.GetComponent<Text>();
		if (text) line += " \"" + text.text + "\" (" + text.fontSize + ")";
		Button button = t.GetComponent<Button>();
		if (button) line += button.IsInteractable() ? " [button]" : " [button, not interactable]";
		CanvasGroup group = t.GetComponent<CanvasGroup>();
		if (group) line += " alpha " + group.alpha.ToString("0.00", CultureInfo.InvariantCulture);
		Image image = t.GetComponent<Image>();
		if (image) line += " colour " + image.color;
		RawImage raw = t.GetComponent<RawImage>();
		if (raw && raw.texture) line += " texture " + raw.texture.width + "x" + raw.texture.height;
		Console.WriteLine(line);
		foreach (Transform child in t)
			Show(child, indent + "  ");
	}

	static GameObject Make(string name, Transform parent, float width = 0f, float height = 0f)
	{
		GameObject go = new GameObject(name);
		// Setting parent also appends to the parent's children, so Show and FindChild meet
		// children in the order they were made.
		go.transform.parent = parent;
		RectOf(go).sizeDelta = new Vector2(width, height);
		return go;
	}

	static RectTransform RectOf(GameObject go)
	{
		return (RectTransform)go.transform;
	}

	static Text Label(string name, Transform parent, string text)
	{
		Text label = Make(name, parent, 600f, 100f).AddComponent<Text>();
		label.text = text;
		label.fontSize = 40;
		return label;
	}

	static GameObject MakeButton(string name, Transform parent, float width, float height, Action onClick)
	{
		GameObject go = Make(name, parent, width, height);
		Button button = go.AddComponent<Button>();
		// A null onClick leaves the button with no listener, for callers that wire the click after
		// adding their own script.
		if (onClick != null) button.onClick.AddListener(onClick);
		return go;
	}

	// A mode button with the children HomeSizeFit lays out.
	static GameObject ModeButton(string name, Transform parent, bool stars)
	{
		GameObject b = MakeButton(name, parent, 628f, 1000f, null);
		Label("Text Name", b.transform, name);
		Label("Text Unlock Nr", b.transform, "");
		Make("Image Lock", b.transform, 100f, 100f).AddComponent<Image>();
		if (stars) Label("Text Stars", b.transform, "Stars");
		return b;
	}

	static ButtonBack Back(GameObject screen, GameObject goBackTo)
	{
		GameObject b = Make("ButtonBack", screen.transform, 150f, 150f);
		ButtonBack back = b.AddComponent<ButtonBack>();
		back.goBackTo = goBackTo;
		b.AddComponent<Button>().onClick.AddListener(back.Back);
		return back;
	}

	static void Star(GameObject screen, bool showPowerUps)
	{
		GameObject b = Make("ButtonStar", screen.transform, 150f, 150f);
		ButtonStar star = b.AddComponent<ButtonStar>();
		star.showPowerUps = showPowerUps;
		b.AddComponent<Button>().onClick.AddListener(star.OnClick);
	}

	static PopUpEffect PopUp(string name, Transform parent)
	{
		GameObject go = Make(name, parent, 900f, 1200f);
		PopUpEffect popUp = go.AddComponent<PopUpEffect>();
		// PopUpEffect gets a CanvasGroup made on its own object, whose alpha Show prints; with
		// m_HideOnEnable set to true, that flag is in place before the popup's OnEnable first
		// runs.
		Set(popUp, "m_CanvasGroup", go.AddComponent<CanvasGroup>());
		Set(popUp, "m_HideOnEnable", true);
		return popUp;
	}

	public static void Set(object target, string field, object value)
	{
		// With NonPublic, GetField finds private fields only on the object's own class, not on its
		// base classes. A misspelt or inherited private field makes GetField return null and
		// SetValue throw NullReferenceException, and a value of the wrong type makes SetValue
		// throw ArgumentException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}
}
