// Stands in for the game's Unity scene and prefabs, which are not part of this code: it builds the
// root objects and every prefab the scripts instantiate, each with the children, tags and
// components that the scripts look up. Art and sound are blank named placeholders; GUI items are
// laid out on a plain grid, the buttons of the play areas kept clear of the dice table.
using System.Collections.Generic;
using StandIn;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Added to the x of every GUI item's place to get the spot it enters from and leaves to.
	/// Viewport x runs from 0 to 1, so 2 puts that spot well past the right edge.
	/// </summary>
	const float OffScreen = 2f;

	/// <summary>
	/// Keyed by name, so every picture asking for the same name shares one Texture2D object, and
	/// Session.Show prints that name.
	/// </summary>
	static readonly Dictionary<string, Texture2D> sTextures = new Dictionary<string, Texture2D>();

	/// <summary>Builds the scene and its prefabs; everything wakes when the build is done.</summary>
	public static void Load()
	{
		// Emptied before each load, so a rebuilt scene gets fresh textures instead of ones kept
		// from an earlier build.
		sTextures.Clear();
		Engine.LoadScene(Build);
	}

	/// <summary>
	/// The shared managers are built first because the screens below take them as fields. The order
	/// of the screens array is the order the top ScreenManager holds them, with the main menu at
	/// index 0.
	/// </summary>
	static void Build()
	{
		GameObject infoShopManager = Manager("InfoShopManager", InfoShop());
		GameObject infoScreen = InfoScreenPrefab();
		GameObject infoManager = Manager("InfoScreenManager", infoScreen);
		// One function builds both shops; the flag decides whether the chip panel or the power-up
		// panel starts active.
		GameObject shop = Shop("Shop", true, infoShopManager), shopPowerUp = Shop("ShopPowerUp", false, infoShopManager);
		GameObject howToPlay = HowToPlayPrefab();
		// The shop and howToPlay prefabs are listed again in the options manager below, so both
		// managers hold the same objects.
		GameObject helpManager = Manager("HelpManager", shop, shopPowerUp, howToPlay, Stats());
		GameObject optionsManager = Manager("OptionsManager", Options(), InfoQuitPrefab(), shop, howToPlay);
		GameObject scoreText = ScoreTextPrefab();
		GameObject mainMenu = MainMenu(helpManager, infoShopManager);
		GameObject playArea = PlayArea(optionsManager, infoShopManager, infoManager, scoreText);
		GameObject playAreaBet = PlayAreaBet(optionsManager, infoShopManager, infoManager, scoreText);
		GameObject[] screens = { mainMenu, playArea, playAreaBet, BetGamePrefab(helpManager),
			GameCompletePrefab(helpManager), BetGameCompletePrefab(helpManager, infoShopManager) };

		// The camera sits at height 10, turned 90 degrees about x so it looks straight down on the
		// table. The MainCamera tag is what lets Session reach it through Camera.main when it
		// turns die positions into touch points.
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 10, 0);
		camera.transform.eulerAngles = new Vector3(90, 0, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraManager>();
		camera.AddComponent<RayCastSelect>();

		GameObject gm = new GameObject("GameManager");
		GameManager manager = gm.AddComponent<GameManager>();
		manager._aMainMenu = Clip("MainMenu");
		manager._aDiceSelection = Clip("DiceSelection");
		manager._aDiceRoll = Clip("DiceRoll");
		manager._aFarkle = Clip("Farkle");
		manager._aFreeRoll = Clip("FreeRoll");
		manager._aCollect = Clip("Collect");
		manager._aBtnSound = Clip("BtnSound");
		manager._aShaker = Clip("Shaker");
		manager._aWarning = Clip("Warning");
		manager._aCombo = Clip("Combo");
		manager._aGameComplete = Clip("GameComplete");
		manager._aShutter = Clip("Shutter");
		manager._aGameWon = Clip("GameWon");
		manager._aGameLoss = Clip("GameLoss");
		manager._aAchivement = Clip("Achivement");
		manager._gBG = Audio("Music", gm);
		manager._gEffects = Audio("Effects", gm);
		manager._gBtnSound = Audio("ButtonSound", gm);
		// A null tag makes Box skip the tag assignment, so the table prefab stays untagged, unlike
		// the tagged border pieces.
		manager._pBorder = Asset(Box("Table", null));
		manager._pLight = Asset(new GameObject("Light"));
		manager._pInfo = infoScreen;
		// This is the first entry of the info-shop manager's array, which is the infoShop prefab
		// handed to Manager at the top of Build.
		manager._pInfoShop = infoShopManager.GetComponent<ScreenManager>()._GUIItmManagerArr[0];
		manager._pBetPlayArea = playAreaBet;
		manager._pMainMenu = mainMenu;

		// The top-level ScreenManager goes through Asset neither here nor in Manager. It holds the
		// six screens in the order of the array above.
		new GameObject("ScreenManager").AddComponent<ScreenManager>()._GUIItmManagerArr = screens;
	}

	// ---------------------------------------------------------------- helpers

	static Texture2D Tex(string name)
	{
		// The texture is created on first request and returned from the cache after that, so two
		// calls to Tex("Shaker") give the same object.
		Texture2D t;
		if (!sTextures.TryGetValue(name, out t))
		{
			t = new Texture2D();
			t.name = name;
			sTextures[name] = t;
		}
		return t;
	}

	/// <summary>
	/// Clips are not cached; each call makes a new clip, even for a name used before.
	/// </summary>
	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	/// <summary>
	/// Each audio object becomes a child of GameManager. Session.Show walks those children and
	/// reads audio.mute on each one, so every child needs an AudioSource.
	/// </summary>
	static GameObject Audio(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject Asset(GameObject go)
	{
		return Engine.MakeAsset(go);
	}

	/// <summary>A box with a collider and a renderer, lying flat (its thin side up) unless turned.</summary>
	static GameObject Box(string name, string tag)
	{
		GameObject go = new GameObject(name);
		if (tag != null)
			go.tag = tag;
		go.transform.eulerAngles = new Vector3(90, 0, 0);
		go.AddComponent<Collider>();
		go.AddComponent<Renderer>();
		return go;
	}

	/// <summary>
	/// The tag is always set here, while Box skips it when given null.
	/// </summary>
	static GameObject Visual(string name, string tag, Vector3 scale)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.localScale = scale;
		go.AddComponent<Renderer>();
		return Asset(go);
	}

	/// <summary>A screen manager prefab holding the given screen prefabs, the first shown by default.</summary>
	static GameObject Manager(string name, params GameObject[] screens)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<ScreenManager>()._GUIItmManagerArr = screens;
		return Asset(go);
	}

	/// <summary>Places a screen's GUI children on a grid, at the screen's depth.</summary>
	sealed class Grid
	{
		/// <summary>
		/// The origin, the column and row steps, and one depth shared by every position the grid
		/// hands out.
		/// </summary>
		readonly float mX, mY, mDx, mDy, mZ;
		readonly int miColumns;
		/// <summary>
		/// Counts the positions handed out so far; it is never reset, so each grid places items in
		/// one pass.
		/// </summary>
		int miNext;

		public Grid(float x, float y, float dx, float dy, int columns, float z)
		{
			mX = x;
			mY = y;
			mDx = dx;
			mDy = dy;
			miColumns = columns;
			mZ = z;
		}

		/// <summary>
		/// Fills a row left to right, then moves down one row step. Example: on ScreenGrid the
		/// sixth call (i = 5) gives column 1, row 1, so (0.15 + 0.23, 0.9 - 0.08, 1) = (0.38, 0.82,
		/// 1).
		/// </summary>
		public Vector3 Next()
		{
			int i = miNext++;
			return new Vector3(mX + (i % miColumns) * mDx, mY - (i / miColumns) * mDy, mZ);
		}
	}

	/// <summary>The grid of a full screen, and of an overlay drawn in front of one.</summary>
	static Grid ScreenGrid()
	{
		// Full screens sit at depth 1 and overlays at depth 3. Session.Tap picks the largest z
		// among visible items with the same name, so an overlay's BackBtn wins over one on the
		// screen behind it.
		return new Grid(0.15f, 0.9f, 0.23f, 0.08f, 4, 1);
	}

	static Grid OverlayGrid()
	{
		return new Grid(0.15f, 0.92f, 0.23f, 0.07f, 4, 3);
	}

	/// <summary>
	/// T picks the manager component, and the out parameter hands it back so the caller can set its
	/// fields. Callers add children to the returned object and pass it to Asset again once it is
	/// filled.
	/// </summary>
	static GameObject NewScreen<T>(string name, out T manager) where T : Component
	{
		GameObject go = new GameObject(name);
		manager = go.AddComponent<T>();
		return Asset(go);
	}

	/// <summary>A child that enters from the right to its place and leaves the same way.</summary>
	static GameObject Item(GameObject screen, string name, Vector3 at)
	{
		// Example: for at = (0.15, 0.9, 1) the item starts at (2.15, 0.9, 1). The entry animation
		// ends at at, and the exit animation returns to the starting spot. The scale 0.12 x 0.06
		// is the default size, which callers may override.
		GameObject go = new GameObject(name);
		go.transform.parent = screen.transform;
		Vector3 away = at + new Vector3(OffScreen, 0, 0);
		go.transform.position = away;
		go.transform.localScale = new Vector3(0.12f, 0.06f, 1);
		go.AddComponent<MenuItemEntryAnim>()._EndPos = at;
		go.AddComponent<MenuItemExitAnim>()._EndPos = away;
		return go;
	}

	static GameObject Label(GameObject screen, string name, string text, Vector3 at)
	{
		GameObject go = Item(screen, name, at);
		go.AddComponent<GUIText>().text = text;
		return go;
	}

	static GameObject Label(GameObject screen, Grid grid, string name, string text)
	{
		return Label(screen, name, text, grid.Next());
	}

	static GameObject Picture(GameObject screen, string name, Vector3 at)
	{
		// The texture is named after the object, so pictures with the same name share one texture
		// through the Tex cache.
		GameObject go = Item(screen, name, at);
		go.AddComponent<GUITexture>().texture = Tex(name);
		return go;
	}

	static GameObject Picture(GameObject screen, Grid grid, string name)
	{
		return Picture(screen, name, grid.Next());
	}

	static GameObject Button(GameObject screen, string name, Vector3 at)
	{
		// The Button tag and the GUIItemButton are added on top of a picture. Session.Tap finds
		// the button by name and touches the centre of its screen rectangle.
		GameObject go = Picture(screen, name, at);
		go.tag = "Button";
		go.AddComponent<GUIItemButton>();
		return go;
	}

	static GameObject Button(GameObject screen, Grid grid, string name)
	{
		return Button(screen, name, grid.Next());
	}

	static void Buttons(GameObject screen, Grid grid, params string[] names)
	{
		foreach (string name in names)
			Button(screen, grid, name);
	}

	static void Labels(GameObject screen, Grid grid, params string[] names)
	{
		foreach (string name in names)
			Label(screen, grid, name, "");
	}

	// ---------------------------------------------------------------- screens

	static GameObject MainMenu(GameObject helpManager, GameObject infoShopManager)
	{
		MainMenuManager menu;
		GameObject screen = NewScreen("MainMenu", out menu);
		menu._pHelpScrManager = helpManager;
		menu._pSubScreenManager = infoShopManager;
		GameObject freeChips = new GameObject("FreeChips");
		freeChips.transform.position = new Vector3(0.15f, 0.15f, 6);
		freeChips.AddComponent<GUIText>();
		freeChips.AddComponent<ScoreText>()._EndPos = new Vector3(0.15f, 0.5f, 6);
		menu._pFreeChips = Asset(freeChips);

		Grid grid = ScreenGrid();
		Buttons(screen, grid, "PlayBtn", "BetBtn", "AchivementsBtn", "GameCentreBtn", "GetBonus", "GetChips", "GetPowerUp", "HelpBtn", "StatsBtn");
		// The toggle is a bare Item with no GUITexture; its two children carry the pictures. Each
		// child copies the toggle's current place, which is still the off-screen start, and its
		// scale. Only SoundOn starts active.
		GameObject toggle = Item(screen, "SoundBtn", grid.Next());
		toggle.tag = "ToggleButton";
		toggle.AddComponent<GUIToggleButton>();
		foreach (string state in new[] { "SoundOn", "SoundOff" })
		{
			GameObject child = new GameObject(state);
			child.transform.parent = toggle.transform;
			child.transform.position = toggle.transform.position;
			child.transform.localScale = toggle.transform.localScale;
			child.AddComponent<GUITexture>().texture = Tex(state);
			child.AddComponent<GUIItem>();
			child.SetActive(state == "SoundOn");
		}
		// These continue on the same grid after nine buttons and the toggle, so ChipCount takes
		// slot 10: column 2, row 2, at (0.61, 0.74).
		Labels(screen, grid, "ChipCount", "PowerUpCount", "TimeText");
		// BonusCount starts with the text "500"; the other labels start empty.
		Label(screen, grid, "BonusCount", "500");
		Picture(screen, grid, "BGBonus");
		return Asset(screen);
	}

	static void TurnScores(GameObject screen, float x)
	{
		// One label per kept-dice row; the rows are a tenth of the screen apart from the bottom.
		GameObject turn = new GameObject("TurnScore");
		turn.transform.parent = screen.transform;
		turn.transform.position = new Vector3(x, 0, 2);
		for (int i = 0; i < 6; i++)
		{
			GameObject label = new GameObject("TurnScore" + i);
			label.transform.parent = turn.transform;
			label.transform.position = new Vector3(x, 0.05f + 0.1f * i, 2);
			label.AddComponent<GUIText>();
		}
	}

	static void ScoreLabels(GameObject screen)
	{
		// Ten labels, Score1 to Score10, run down the left edge at x 0.06. They go from y 0.925
		// for i = 1 down to 0.61 for i = 10, 0.035 apart.
		for (int i = 1; i <= 10; i++)
			Label(screen, "Score" + i, "", new Vector3(0.06f, 0.96f - 0.035f * i, 1));
	}

	/// <summary>The die, shaker and table pieces of a play area.</summary>
	static GameObject Dice<T, D>(string managerName, string dieName, GameObject infoManager, GameObject infoShopManager)
		where T : Component where D : Component
	{
		// The Dice tag is what Session.Dice searches for. D is the die script, DiceObject or
		// DiceObjectBet, next to the physics components.
		GameObject die = new GameObject(dieName);
		die.tag = "Dice";
		die.transform.position = new Vector3(0, 0.25f, 0);
		die.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		die.AddComponent<D>();
		die.AddComponent<Rigidbody>();
		die.AddComponent<Collider>();
		die.AddComponent<Renderer>();
		Asset(die);

		// The shaker object is named after the manager type and placed at a table corner. It
		// carries both the AchivementsHandler and the dice manager T.
		GameObject shaker = new GameObject(managerName);
		shaker.tag = "Asthetic";
		shaker.transform.position = new Vector3(3.95f, 0.5f, -2.75f);
		shaker.transform.eulerAngles = new Vector3(270, 150, 0);
		shaker.AddComponent<Collider>();
		shaker.AddComponent<Renderer>();
		shaker.AddComponent<AchivementsHandler>()._pSubScreenManager = infoShopManager;
		T dice = shaker.AddComponent<T>();
		// DiceManager and BetDiceManager share these field names but no base class.
		object[] fields = { "_pDie", die, "_pFreeRoll", Visual("FreeRoll", "Asthetic", new Vector3(1, 1, 1)), "_pInfo", infoManager,
			"_tShakerNormal", Tex("Shaker"), "_tShakerSelected", Tex("ShakerSelected"), "_tFreeRoll", Tex("FreeRoll"), "_sSkipBtn", new GUIStyle() };
		// The array holds name and value pairs. GetField returns null for a name that T lacks, and
		// SetValue then throws, so both manager types must keep these public field names.
		for (int i = 0; i < fields.Length; i += 2)
			typeof(T).GetField((string)fields[i]).SetValue(dice, fields[i + 1]);
		return Asset(shaker);
	}

	static void Table(GameObject screen)
	{
		// Both play areas call Table, and each call makes its own pellet, border, score
		// background, light and physic materials.
		screen.AddComponent<TileManager>()._pPellete = Visual("Pellet", "Asthetic", new Vector3(0.3f, 0.3f, 0.3f));
		Create create = screen.AddComponent<Create>();
		create._pBorder = Asset(Box("Border", "Asthetic"));
		create._pBorderUp = Asset(Box("BorderUp", "Asthetic"));
		create._pBorderBase = Asset(Box("BorderBase", "Asthetic"));
		create._pScoreBg = Visual("ScoreBg", "Asthetic", new Vector3(1, 1, 1));
		create._pLight = Asset(new GameObject("Light"));
		create._BouncyPhyMat = new PhysicMaterial();
		create._BouncyPhyMat2 = new PhysicMaterial();
		create._Base = new PhysicMaterial();
	}

	static GameObject PlayArea(GameObject optionsManager, GameObject infoShopManager, GameObject infoManager, GameObject scoreText)
	{
		PlayAreaManager area;
		GameObject screen = NewScreen("PlayArea", out area);
		// The plain game uses DiceObject dice named dieTemp; the bet area passes DiceObjectBet
		// instead.
		area._pDiceManager = Dice<DiceManager, DiceObject>("DiceManager", "dieTemp", infoManager, infoShopManager);
		area._pOptionsScrManager = optionsManager;
		area._pSubScreenManager = infoShopManager;
		area._pScoreText = scoreText;
		Table(screen);
		ScoreLabels(screen);
		Label(screen, "HighScore", "", new Vector3(0.22f, 0.95f, 1));
		Label(screen, "TotalScore", "", new Vector3(0.22f, 0.9f, 1));
		Label(screen, "PowerUpCount", "", new Vector3(0.62f, 0.95f, 1));
		// The buttons stand in a column in the middle, where no die is thrown.
		Grid buttons = new Grid(0.5f, 0.9f, 0, 0.08f, 1, 1);
		Buttons(screen, buttons, "CollectBtn", "OptionsBtn", "X2PowerBtn", "FreeRollPowerBtn", "FarklePowerBtn");
		// Three PowerUpUsed pictures at x 0.62, y 0.74, 0.66 and 0.58, under the PowerUpCount
		// label at y 0.95.
		for (int i = 1; i <= 3; i++)
			Picture(screen, "PowerUpUsed" + i, new Vector3(0.62f, 0.82f - 0.08f * i, 1));
		TurnScores(screen, 0.4f);
		return Asset(screen);
	}

	static GameObject PlayAreaBet(GameObject optionsManager, GameObject infoShopManager, GameObject infoManager, GameObject scoreText)
	{
		BetPlayAreaManager area;
		GameObject screen = NewScreen("PlayAreaBet", out area);
		area._pDiceManager = Dice<BetDiceManager, DiceObjectBet>("BetDiceManager", "dieBet", infoManager, infoShopManager);
		area._pOptionsScrManager = optionsManager;
		area._pSubScreenManager = infoShopManager;
		area._pScoreText = scoreText;
		area._LoadingTex = Tex("ProgressBar");
		Table(screen);
		ScoreLabels(screen);
		// With four columns 0.14 apart, TotalScore, BetScore, WinChip and RoundCount fill the row
		// at y 0.95 (x 0.22, 0.36, 0.50, 0.64). BetChips starts the next row at (0.22, 0.90), and
		// the pictures after it continue from there.
		Grid labels = new Grid(0.22f, 0.95f, 0.14f, 0.05f, 4, 1);
		Labels(screen, labels, "TotalScore", "BetScore", "WinChip", "RoundCount", "BetChips");
		// BarTopLayer's scale replaces Item's default 0.12 x 0.06 with a thin bar.
		Picture(screen, labels, "BarTopLayer").transform.localScale = new Vector3(0.2f, 0.02f, 1);
		for (int i = 1; i <= 3; i++)
			Picture(screen, labels, "BGBetChips" + i);
		Grid buttons = new Grid(0.5f, 0.82f, 0, 0.08f, 1, 1);
		Buttons(screen, buttons, "CollectBtn", "OptionsBtn");
		TurnScores(screen, 0.4f);
		return Asset(screen);
	}

	static GameObject ScoreTextPrefab()
	{
		GameObject go = new GameObject("ScoreText");
		go.tag = "Asthetic";
		go.AddComponent<GUIText>();
		// One ScoreText prefab is given to both play areas.
		go.AddComponent<ScoreText>()._EndPos = new Vector3(0.22f, 0.9f, 3);
		return Asset(go);
	}

	static GUIProgressBar Slider(GameObject screen, string name, BetGame game, float top)
	{
		// The rectangles are in 1024x768 GUI pixels from the top left. x 312 with width 400
		// centres the bar, since 312 + 200 = 512. The picture's viewport y uses the bar's vertical
		// middle: for top 300 that is 1 - 315/768, about 0.59.
		GameObject bar = Picture(screen, name, new Vector3(0.5f, 1 - (top + 15) / 768f, 1));
		GUIProgressBar slider = bar.AddComponent<GUIProgressBar>();
		slider.mBetGame = game;
		slider.backgroundTexture = Tex(name + "Back");
		slider.foregroundTexture = Tex(name + "Fill");
		slider.frameTexture = Tex(name + "Frame");
		slider.btnTexture = Tex(name + "Thumb");
		// Frame, fill and background share one rectangle; only the 30 x 30 thumb differs.
		slider.frameRect = slider.foreGroundRect = slider.backGroundRect = new Rect(312, top, 400, 30);
		slider.thumbRect = new Rect(0, 0, 30, 30);
		slider.frameGUIStyle = new GUIStyle();
		slider.thumbGUIStyle = new GUIStyle();
		return slider;
	}

	static GameObject BetGamePrefab(GameObject helpManager)
	{
		BetGame game;
		GameObject screen = NewScreen("BetGame", out game);
		game._tBGChip1 = Tex("BGChip1");
		game._tBGChip2 = Tex("BGChip2");
		game._pSubScreenManager = helpManager;
		Grid grid = new Grid(0.15f, 0.92f, 0.23f, 0.07f, 4, 1);
		Labels(screen, grid, "ChipCount", "BetChips", "BetScore", "BetScoreMin", "BetScoreMax", "Result");
		// With a row step of 0 and three columns, the three buttons stand in one row at x 0.2, 0.5
		// and 0.8, at y 0.12.
		Buttons(screen, new Grid(0.2f, 0.12f, 0.3f, 0, 3, 1), "PlayBtn", "HomeBtn", "GetChips");
		// The two sliders are 150 pixels apart. Session's slide command finds them by these names
		// through GameObject.Find.
		Slider(screen, "BGBetChips", game, 300);
		Slider(screen, "BGBetScore", game, 450);
		return Asset(screen);
	}

	static GameObject GameCompletePrefab(GameObject helpManager)
	{
		GameComplete complete;
		GameObject screen = NewScreen("GameComplete", out complete);
		complete._pShopScreenManager = helpManager;
		GameObject badge = new GameObject("NewHighScore");
		badge.transform.position = new Vector3(0.5f, 0.3f, 6);
		badge.transform.localScale = new Vector3(0.2f, 0.1f, 1);
		badge.AddComponent<GUITexture>().texture = Tex("NewHighScore");
		Trophy trophy = badge.AddComponent<Trophy>();
		// The badge starts at y 0.3, and the Trophy is given y 0.6 as its end, with an end scale
		// equal to its starting scale.
		trophy._EndPos = new Vector3(0.5f, 0.6f, 6);
		trophy._EndScale = new Vector2(0.2f, 0.1f);
		complete._pNewHighScore = Asset(badge);
		Grid grid = ScreenGrid();
		Labels(screen, grid, "ChipCount", "PowerUpCount", "HighScore", "YourScore");
		Buttons(screen, grid, "PlayAgainBtn", "HomeBtn", "GetChips", "GetPowerUp");
		return Asset(screen);
	}

	static GameObject BetGameCompletePrefab(GameObject helpManager, GameObject infoShopManager)
	{
		BetGameComplete complete;
		GameObject screen = NewScreen("BetGameComplete", out complete);
		complete._SmileyWon = Tex("SmileyWon");
		complete._SmileyLost = Tex("SmileyLost");
		complete._pShopScreenManager = helpManager;
		complete._pSubScreenManager = infoShopManager;
		Grid grid = ScreenGrid();
		Label(screen, grid, "Result", "");
		Picture(screen, grid, "Smily").AddComponent<OneTimeScaling>();
		Labels(screen, grid, "ChipCount", "PowerUpCount", "BetChips", "YourScore", "BetScore");
		Buttons(screen, grid, "PlayAgainBtn", "HomeBtn", "GetChips", "GetPowerUp");
		return Asset(screen);
	}

	static GameObject Shop(string name, bool chipPanel, GameObject infoShopManager)
	{
		ShopManager shop;
		GameObject screen = NewScreen(name, out shop);
		shop._pSubScreenManager = infoShopManager;
		Grid grid = OverlayGrid();
		Picture(screen, grid, "BGChipPackage");
		Picture(screen, grid, "BGPowerUpPackage");
		Labels(screen, grid, "ChipCount", "PowerUpCount");
		Buttons(screen, grid, "BtnBuyChips", "BtnBuyPowerUps", "BackBtn");
		// All three parts share one grid, and a part that starts inactive still takes its slot.
		// Two pictures, two labels and three buttons come first, then the five buy buttons, then
		// the seven power-up parts: 19 slots over five rows.
		for (int i = 1; i <= 5; i++)
			Button(screen, grid, "BuyBtn" + i).SetActive(chipPanel);
		string[] powerUpPanel = { "BuyChipCount", "BuyPowerUpCount", "BGInfoText1", "BGPowerUpBar", "BtnPowerUp+", "BtnPowerUp-", "BuyBtnPowerUp" };
		foreach (string part in powerUpPanel)
		{
			// Example: BuyChipCount starts with Buy and ends with Count, so it becomes a label
			// showing "0". BGPowerUpBar becomes a picture. BuyBtnPowerUp ends with PowerUp, not
			// Count, so it becomes a button.
			GameObject go = part.StartsWith("Buy") && part.EndsWith("Count") ? Label(screen, grid, part, "0")
				: part.StartsWith("BG") ? Picture(screen, grid, part) : Button(screen, grid, part);
			go.SetActive(!chipPanel);
		}
		return Asset(screen);
	}

	static GameObject HowToPlayPrefab()
	{
		HowToPlay help;
		GameObject screen = NewScreen("HowToPlay", out help);
		help._tBG = new[] { Tex("HowToPlay1"), Tex("HowToPlay2"), Tex("HowToPlay3") };
		Grid grid = OverlayGrid();
		// Picture would give this item Tex("BG"), the texture the info screens' BG pictures also
		// share. It is replaced by the first page so the screen opens on page one.
		Picture(screen, grid, "BG").guiTexture.texture = help._tBG[0];
		Buttons(screen, grid, "PreviousBtn", "NextBtn", "BackBtn");
		return Asset(screen);
	}

	static GameObject Stats()
	{
		StatsScreen stats;
		GameObject screen = NewScreen("Stats", out stats);
		Grid grid = OverlayGrid();
		Label(screen, grid, "StatsText", "");
		Button(screen, grid, "BackBtn");
		return Asset(screen);
	}

	static GameObject Options()
	{
		OptionsMenu options;
		GameObject screen = NewScreen("Options", out options);
		Buttons(screen, OverlayGrid(), "CloseBtn", "HomeBtn", "ShopBtn", "HowToPlayBtn");
		return Asset(screen);
	}

	static GameObject InfoQuitPrefab()
	{
		InfoQuit quit;
		GameObject screen = NewScreen("InfoQuit", out quit);
		Grid grid = OverlayGrid();
		Label(screen, grid, "InfoText", "");
		Buttons(screen, grid, "Yes", "No");
		return Asset(screen);
	}

	static GameObject InfoShop()
	{
		infoShop info;
		GameObject screen = NewScreen("infoShop", out info);
		// InfoShop items sit at depth 5 to 5.2, in front of the InfoScreen items at 4 to 4.2. When
		// both are shown, tap SkipBtn reaches the info-shop button at 5.1 before the one at 4.1.
		Picture(screen, "BG", new Vector3(0.5f, 0.3f, 5));
		Label(screen, "InfoText", "", new Vector3(0.5f, 0.3f, 5.2f));
		Button(screen, "SkipBtn", new Vector3(0.3f, 0.2f, 5.1f));
		return Asset(screen);
	}

	static GameObject InfoScreenPrefab()
	{
		InfoScreen info;
		GameObject screen = NewScreen("InfoScreen", out info);
		info._tFarkle = Tex("Farkle");
		info._tBG = Tex("InfoBG");
		Picture(screen, "BG", new Vector3(0.5f, 0.3f, 4.05f));
		Label(screen, "InfoText", "", new Vector3(0.5f, 0.3f, 4.2f));
		Picture(screen, "BGGrey", new Vector3(0.5f, 0.5f, 4));
		Button(screen, "SkipBtn", new Vector3(0.3f, 0.2f, 4.1f));
		// SkipBtn and SkipBtn1 share one spot and depth. Session.Tap picks by name, so each can
		// still be tapped on its own.
		Button(screen, "SkipBtn1", new Vector3(0.3f, 0.2f, 4.1f));
		return Asset(screen);
	}
}
