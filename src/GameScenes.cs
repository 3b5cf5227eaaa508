/*
 * Builds the game's two scenes in code for the engine host. Register gives the host one builder
 * per scene index, and each builder creates GameObjects, adds the game's components and fills
 * their fields. Scene 0 holds the app object and a LoadingScreen pointed at scene 1. Scene 1 makes
 * sprites and model prefabs from the resource table, then the HUD, monster, player, object pool
 * and every popup window with its menu button. Small helpers make a named child, Text or Button,
 * and Wire fills a component's empty public UI fields with children named after them; fields set
 * before Wire are kept.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using EVVONEX;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The game's two Unity scenes, built in code as the scene files would hold them: scene 0 loads
/// the tables, the player data and the language, scene 1 is the game. Art is blank placeholders
/// named as the tables name them; every button is wired as the inspector would wire it.
/// </summary>
public static class GameScenes
{
    public static void Register()
    {
        // These are the indices EngineHost.LoadScene takes: the console host starts at 0, and the
        // LoadingScreen built there is given 1.
        EngineHost.RegisterScene(0, BuildLoading);
        EngineHost.RegisterScene(1, BuildGame);
    }

    static void BuildLoading()
    {
        new GameObject("BF_App").AddComponent<BF_App>();
        Transform canvas = Go("Canvas").transform;
        canvas.gameObject.AddComponent<Canvas>();
        Text text = Label(canvas, "LoadingText");
        LoadingScreen loading = Go("LoadingScreen").AddComponent<LoadingScreen>();
        // SetField fills the LoadingScreen's fields by name, giving it scene 1 and the LoadingText
        // label made just above.
        EngineHost.SetField(loading, "scene", 1);
        EngineHost.SetField(loading, "loadingText", text);
    }

    static void BuildGame()
    {
        // Placeholder art: a blank sprite for every resource the tables name.
        var names = new List<string> { "bs_00" };
        TextAsset resources = (TextAsset)Resources.Load("TableData/tbl_Resource");
        string[] lines = resources.text.Replace("\r", "").Split('\n');
        // The resource file is split on newlines after carriage returns are dropped. The first two
        // lines are skipped, blank lines are ignored, and the third tab-separated column of each
        // remaining line is taken as a name.
        for (int i = 2; i < lines.Length; i++)
            if (lines[i].Length > 0)
                names.Add(lines[i].Split('\t')[2]);
        Dradetix_Resource sprites = Go("Dradetix_Resource").AddComponent<Dradetix_Resource>();
        // Each sprite is a blank Sprite carrying only its name, so every resource name has a
        // sprite object of that name in the pool.
        foreach (string n in names)
            sprites.spritePool.Add(new Sprite { name = n });

        GameObject cam = Go("Main Camera");
        // Unity's Camera.main looks up the MainCamera tag. The camera sits at z -10, in front of
        // objects at z 0.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 0, -10);
        EventSystem eventSystem = Go("EventSystem").AddComponent<EventSystem>();
        Go("InputTouch").AddComponent<InputTouch>();
        Go("BF_CheatKey").AddComponent<BF_CheatKey>();
        Go("IAP_manager").AddComponent<IAP_manager>();
        Go("UnityAdsHelper").AddComponent<UnityAdsHelper>();
        Go("ItemManager").AddComponent<ItemManager>();

        Dradetix_SoundManager sound = Go("SoundManager").AddComponent<Dradetix_SoundManager>();
        Wire(sound, "Sound");

        Dradetix_Prefeb models = Go("Dradetix_Prefeb").AddComponent<Dradetix_Prefeb>();
        foreach (string n in names)
        {
            // Each bs_ name other than bs_00 becomes a ship prefab and each Dron_ name a drone
            // prefab; other names get only a sprite. The foreach variable is fresh in each pass,
            // so every lambda builds with its own name.
            if (n.StartsWith("bs_") && n != "bs_00")
                models.prefebPool.Add(EngineHost.Prefab(() => Ship(n)));
            if (n.StartsWith("Dron_"))
                models.prefebPool.Add(EngineHost.Prefab(() => Drone(n)));
        }

        Transform canvas = Go("Canvas").transform;
        canvas.gameObject.AddComponent<Canvas>();

        // The HUD on "World": counters, planet and monster number.
        G2_GameManager gm = Go("World").AddComponent<G2_GameManager>();
        // The game manager gets the EventSystem made above, set by field name.
        EngineHost.SetField(gm, "eventSystem", eventSystem);
        gm._goldText = Label(gm.transform, "Gold");
        gm._jewelText = Label(gm.transform, "Jewel");
        gm._coinText = Label(gm.transform, "Coin");
        gm._currentPlanetText = Label(gm.transform, "Planet");
        gm._currentMonsterText = Label(gm.transform, "MonsterNum");
        // The three counters sit in a row at y 4.5, and the pooled fly effects built below aim at
        // these positions, which are set before any fly prefab is made.
        gm._goldText.transform.position = new Vector3(-2, 4.5f, 0);
        gm._jewelText.transform.position = new Vector3(0, 4.5f, 0);
        gm._coinText.transform.position = new Vector3(2, 4.5f, 0);
        gm._goldBG = gm._goldText.gameObject.AddComponent<Animator>();
        gm._jewelBG = gm._jewelText.gameObject.AddComponent<Animator>();
        gm._coinBG = gm._coinText.gameObject.AddComponent<Animator>();

        // The monster and the player's ship.
        GameObject planetObj = Go("Planet");
        // The planet gets the Monster tag and a 2-unit box collider. Its HP label lives on the
        // canvas rather than under the planet.
        planetObj.tag = "Monster";
        G2_Planet planet = planetObj.AddComponent<G2_Planet>();
        planet._monster = planetObj.AddComponent<SpriteRenderer>();
        planetObj.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
        planet._hpText = Label(canvas, "MonsterHP");
        // With _a and _b both 10, a monster's gold is (10 / 10) * order + 10, so a monster of
        // order 5 gives 15.
        planet._a = 10;
        planet._b = 10;

        G2_Charactor player = Go("Player").AddComponent<G2_Charactor>();
        // The player aims at the planet component and shares the sound manager built above. The
        // effects, ships and drones are children of the player, so they move with it.
        player._enermy = planet;
        player._sm = sound;
        player._clickEft = Go("ClickEffect", player.transform).AddComponent<ParticleSystem>();
        player._eft_plasma = Go("Plasma", player.transform);
        player._eft_plasma.AddComponent<Animator>();
        Go("BtShip", player.transform).AddComponent<G2_BtShip_Manager>();
        G2_DronManager drones = Go("DronManager", player.transform).AddComponent<G2_DronManager>();
        gm.player = player;
        gm.dron = drones.gameObject;

        ObjectPool pool = Go("ObjectPool").AddComponent<ObjectPool>();
        // Right-hand normal, increased, drone and all-at-once bullets are built with _isTrigger
        // on, and left-hand ones with it off. Each prefab starts inactive and carries the pool
        // name it is registered under.
        Pool(pool, "Bullet_ScNormal_Right", () => Bullet("Bullet_ScNormal_Right", true));
        Pool(pool, "Bullet_ScNormal_Left", () => Bullet("Bullet_ScNormal_Left", false));
        Pool(pool, "Bullet_ScInc_Right", () => Bullet("Bullet_ScInc_Right", true));
        Pool(pool, "Bullet_ScInc_Left", () => Bullet("Bullet_ScInc_Left", false));
        Pool(pool, "Bullet_Dron01_Right", () => Bullet("Bullet_Dron01_Right", true));
        Pool(pool, "Bullet_Dron01_Left", () => Bullet("Bullet_Dron01_Left", false));
        Pool(pool, "Bullet_ScAtOnce", () => Bullet("Bullet_ScAtOnce", true));
        // The loot variable is fresh in each pass, so each of the five pools builds its own kind.
        foreach (string loot in new[] { "Loot_Gold", "Loot_Jewel", "Loot_Coin", "Loot_Box", "Loot_Collection" })
            Pool(pool, loot, () => Loot(loot));
        Pool(pool, "Fly_Eft_Gold", () => Fly("Fly_Eft_Gold", gm._goldText.transform.position));
        Pool(pool, "Fly_Eft_Jewel", () => Fly("Fly_Eft_Jewel", gm._jewelText.transform.position));
        Pool(pool, "Fly_Eft_Coin", () => Fly("Fly_Eft_Coin", gm._coinText.transform.position));
        // The collection fly effect also heads for the coin counter's position.
        Pool(pool, "Fly_Eft_Collection", () => Fly("Fly_Eft_Collection", gm._coinText.transform.position));
        // G2_Planet.OnDemage pops this prefab on every hit and sets its message, color and
        // position before activating it.
        Pool(pool, "flyingText", () =>
        {
            GameObject go = Go("flyingText", null, false);
            flyingText fly = go.AddComponent<flyingText>();
            fly._textMesh = go.AddComponent<TextMesh>();
            return go;
        });
        Pool(pool, "ExplorationResult", () =>
        {
            GameObject go = Go("ExplorationResult", null, false);
            Wire(go.AddComponent<G2_ExplorationResult>(), "Result");
            return go;
        });

        Go("Loot").AddComponent<Dradetix_Loot2D>();
        Go("CollectionManager").AddComponent<G2_CollectionManager>();

        Dradetix_Fade fade = Go("Fade", canvas).AddComponent<Dradetix_Fade>();
        // The fade image starts inactive under the fade object. G2_Planet asks for a black out-in
        // fade through EventManager when a boss dies.
        fade._img = Go("FadeImage", fade.transform, false).AddComponent<Image>();

        Dradetix_NotifyManager notify = Go("Notify", canvas).AddComponent<Dradetix_NotifyManager>();
        // The row matches what Dradetix_NotifyManager.Add reads: an Image on the row for the icon,
        // and a Text as its first child.
        notify._notifyPrefab = EngineHost.Prefab(() =>
        {
            GameObject row = Go("NotifyRow", null, false);
            row.AddComponent<Image>();
            Label(row.transform, "NotifyText");
            return row;
        });

        // Buffs and skill buttons.
        G2_Buff_manager buffs = Go("Buffs", canvas).AddComponent<G2_Buff_manager>();
        // The two buff widgets take ids 0 and 1, each with a time label named after it.
        buffs._buff1 = Buff(buffs.transform, "Buff1", 0);
        buffs._buff2 = Buff(buffs.transform, "Buff2", 1);

        // Each button gets the skill slot its lock follows and the game manager action it runs.
        // SkillButton sets the Button before calling Wire, so Wire keeps it.
        SkillButton(canvas, "SkillBtnMoney01", 1, gm.ActiveSkill_02);
        SkillButton(canvas, "SkillBtnMoney02", 0, gm.ActiveSkill_01);
        SkillButton(canvas, "SkillBtnMoney03", 2, gm.ActiveSkill_03);

        // Skill04 is an on/off pair made by Wire. Clicking the off button calls dual.On and
        // gm.ActiveSkill_04, and clicking the on button calls dual.Off and gm.DctiveSkill_04.
        // Dradetix_Toggle holds the two button objects.
        GameObject skill04 = Go("Skill04", canvas);
        Dradetix_Toggle toggle = skill04.AddComponent<Dradetix_Toggle>();
        G2_SkillDualAttack dual = skill04.AddComponent<G2_SkillDualAttack>();
        dual._SkillID = 3;
        Wire(dual, "Skill04");
        toggle.onBtn = dual._skilIOnBtn.gameObject;
        toggle.offBtn = dual._skilIOffBtn.gameObject;
        dual._skilIOffBtn.onClick.AddListener(dual.On);
        dual._skilIOffBtn.onClick.AddListener(gm.ActiveSkill_04);
        dual._skilIOnBtn.onClick.AddListener(dual.Off);
        dual._skilIOnBtn.onClick.AddListener(gm.DctiveSkill_04);
        SkillLock(skill04, 3, dual._lockImage);

        GameObject skill05 = Go("Skill05", canvas);
        Dradetix_SkillBtnAD ad = skill05.AddComponent<Dradetix_SkillBtnAD>();
        // _skilIBtn is set before Wire, so Wire leaves it alone and fills only the fields still
        // empty, such as the lock image.
        ad._SkillID = 4;
        ad._skilIBtn = skill05.AddComponent<Button>();
        Wire(ad, "Skill05");
        ad._skilIBtn.onClick.AddListener(gm.ActiveSkill_05);
        SkillLock(skill05, 4, ad._lockImage);

        // The popup and its windows; the menu buttons open them.
        Dradetix_Popup popup = Go("Popup", canvas).AddComponent<Dradetix_Popup>();
        Transform menu = Go("Menu", canvas).transform;
        Transform popupRoot = popup.transform;

        // A window's number is the string id of its title. Passing the menu adds a Btn_ button
        // that shows the window, and that button must exist before Badge below looks it up by
        // name.
        GameObject lab = Window(popupRoot, "Laboratory_pop", 8001, menu, popup);
        lab.AddComponent<G2_LaboratoryManager>();
        GameObject labPreview = SubWindow(lab.transform, "LabPreView", popup);
        G2_LabPreView labPreviewer = labPreview.AddComponent<G2_LabPreView>();
        Wire(labPreviewer, "LabPreView");
        Transform labRows = Go("LaboratoryContents", lab.transform).transform;
        // This makes eight lab rows, Lab0 to Lab7. Wire puts Buttons on _btn and _LockbtnObj,
        // where G2_Laboratory.Awake reads them, and it keeps _labPreViewPop because that field is
        // set first.
        for (int i = 0; i < 8; i++)
        {
            G2_Laboratory row = Go("Lab" + i, labRows).AddComponent<G2_Laboratory>();
            row._labPreViewPop = labPreview;
            Wire(row, "Lab" + i, "_btn", "_LockbtnObj");
            LockTexts(row._LockbtnObj, row._LockbtnTitle, row._LockbtnText);
            // G2_Laboratory.Awake listens on a Button of the icon to open the preview, so the
            // Image that Wire made for the icon gets one too.
            row._Icon.gameObject.AddComponent<Button>();
        }
        // The preview points at the first row until a row's PreView sets its own object.
        labPreviewer._gameObject = labRows.GetChild(0).gameObject;
        G2_LabNotify labNotify = Badge<G2_LabNotify>(menu, "Laboratory_pop");
        labNotify._tabbNotify = Go("Badge", labNotify.transform, false);
        G2_LabSubNofity labSub = Go("LabSubNotify", lab.transform).AddComponent<G2_LabSubNofity>();
        labSub._tabNotify = labNotify;
        Wire(labSub, "LabSub");

        GameObject mission = Window(popupRoot, "Mission_pop", 8002, menu, popup);
        Transform formulas = Go("MissionFormulaContents", mission.transform).transform;
        // Seven mission formula rows, each given its index as _missionID, with _btn made as a
        // Button.
        for (int i = 0; i < 7; i++)
        {
            G2_MissionFormula f = Go("MissionFormula" + i, formulas).AddComponent<G2_MissionFormula>();
            f._missionID = i;
            Wire(f, "MissionFormula" + i, "_btn");
        }
        G2_MisiionNotify missionNotify = Badge<G2_MisiionNotify>(menu, "Mission_pop");
        missionNotify.Notify = Go("Badge", missionNotify.transform, false);
        G2_MissionSubNotify missionSub = Go("MissionSubNotify", mission.transform).AddComponent<G2_MissionSubNotify>();
        missionSub._tabNotify = missionNotify;
        Wire(missionSub, "MissionSub");

        GameObject exploration = Window(popupRoot, "Exploration_pop", 8003, menu, popup);
        exploration.AddComponent<G2_FacilitiesManager>();
        Transform expRows = Go("ExplorationContents", exploration.transform).transform;
        for (int i = 0; i < 7; i++)
        {
            G2_Exploration row = Go("Exp" + i, expRows).AddComponent<G2_Exploration>();
            Wire(row, "Exp" + i, "_btn", "_LockbtnObj");
            LockTexts(row._LockbtnObj, row._LockbtnTitle, row._LockbtnText);
        }
        // The variable is declared before the sub-window so the close lambda can capture it. The
        // lambda reads it only on a click, and by then the line below has assigned it.
        G2_ExplorationResultManager results = null;
        // Closing first hands the result rows back to the pool, then hides the window.
        GameObject result = SubWindow(exploration.transform, "ExplorationResultpop", popup, () => results.Close());
        results = result.AddComponent<G2_ExplorationResultManager>();
        Wire(results, "ExpResult");
        G2_ExplorationNotify expNotify = Badge<G2_ExplorationNotify>(menu, "Exploration_pop");
        expNotify.Notify = Go("Badge", expNotify.transform, false);
        G2_ExplorationSubNotify expSub = Go("ExplorationSubNotify", exploration.transform).AddComponent<G2_ExplorationSubNotify>();
        expSub._tabNotify = expNotify;
        Wire(expSub, "ExpSub");

        GameObject collection = Window(popupRoot, "Collection_pop", 8004, menu, popup);
        GameObject colPreview = SubWindow(collection.transform, "CollectionPreview", popup);
        Wire(colPreview.AddComponent<G2_CollectionPreview>(), "ColPreview");
        Transform colRows = Go("CollectionContents", collection.transform).transform;
        // Fourteen collection rows take ids 0 to 13 and share the one preview popup. Each icon
        // gets a Button, as the lab rows' icons do.
        for (int i = 0; i < 14; i++)
        {
            G2_Collection row = Go("Col" + i, colRows).AddComponent<G2_Collection>();
            row._collectionID = i;
            row._collectionPreViewPop = colPreview;
            Wire(row, "Col" + i, "_btn");
            row._Icon.gameObject.AddComponent<Button>();
        }
        Wire(Go("CollectionInfo", collection.transform).AddComponent<G2_ShowCollectionInfo>(), "Info");

        GameObject enchantWnd = Window(popupRoot, "Enchant_pop", 8005, menu, popup);
        G2_Enchant enchant = enchantWnd.AddComponent<G2_Enchant>();
        enchant._CutScenePop = SubWindow(enchantWnd.transform, "EnchantCutScene", popup);
        G2_EnchantCutScene cutScene = enchant._CutScenePop.AddComponent<G2_EnchantCutScene>();
        Wire(cutScene, "CutScene");
        // The current-ship field gets a SpriteRenderer besides the component Wire gave it.
        cutScene._CurrentBTShipSprite.gameObject.AddComponent<SpriteRenderer>();
        // _CutScenePop is already set, so Wire leaves it alone and adds _btn as a Button.
        Wire(enchant, "Enchant", "_btn");

        GameObject option = Window(popupRoot, "Option_pop", 8006, menu, popup);
        Transform languages = Go("Language_Tbtn", option.transform).transform;
        BetterToggleGroup group = languages.gameObject.AddComponent<BetterToggleGroup>();
        // This makes one toggle per language from ko up to, but not including, num: 15 toggles
        // named 1 to 15 after their c_langauge_type values, so none has no toggle. All of them
        // join the one BetterToggleGroup.
        for (int i = (int)c_langauge_type.ko; i < (int)c_langauge_type.num; i++)
            Go(i.ToString(), languages).AddComponent<Toggle>().group = group;
        Dradetix_Option options = option.AddComponent<Dradetix_Option>();
        options._language = group;
        option.AddComponent<CheckToggleGroup>();
        Toggle soundToggle = Go("Sound_Toggle", option.transform).AddComponent<Toggle>();
        Toggle effectToggle = Go("SoundEffect_Toggle", option.transform).AddComponent<Toggle>();
        soundToggle.onValueChanged.AddListener(options.SetSound);
        effectToggle.onValueChanged.AddListener(options.SetSoundEffect);
        options.Sound = soundToggle.transform;
        options.SoundEffect = effectToggle.transform;

        GameObject shop = Window(popupRoot, "Shop_pop", 8007, menu, popup);
        // Shop rows 1 to 4 are read from BF_Table while the scene is built, so the tables must
        // already be loaded. Each button buys its row's productID, held in a variable that is
        // fresh in each pass.
        for (int i = 1; i <= 4; i++)
        {
            string product = BF_Table.Instance.GetTblShop(i).productID;
            Btn(shop.transform, "Shop_Pack" + i).onClick.AddListener(() => IAP_manager.BuyProductID(product));
        }

        // Title id 0 gives the cheat window no title label. Windows built with a null menu
        // (message, tutorial, quit) get no menu button and are stored on other objects' fields
        // instead.
        GameObject cheat = Window(popupRoot, "Cheat_pop", 0, menu, popup);
        G2_Cheat cheats = cheat.AddComponent<G2_Cheat>();
        Wire(cheats, "Cheat");
        Btn(cheat.transform, "Btn_ResetData").onClick.AddListener(gm.ResetData);
        Btn(cheat.transform, "Btn_PurchaseTest").onClick.AddListener(gm.purchasetest);

        GameObject message = Window(popupRoot, "Message_pop", 8012, null, popup);
        message.AddComponent<G2_MessagePop>()._msgText = Label(message.transform, "MessageText");
        gm._msgPop = message;

        GameObject tutorial = Window(popupRoot, "Tutorial_pop", 7002, null, popup);
        // The tutorial text becomes a second entry in the LocalString that Window made, after the
        // title entry for 7002.
        LocalString tutorialText = tutorial.GetComponent<LocalString>();
        tutorialText.locasDatas.Add(new LocalData { _stringID = 7003, _text = Label(tutorial.transform, "TutorialText") });
        Go("PopUpManager").AddComponent<G2_PopUpManager>()._tutorial = tutorial;

        GameObject quit = Window(popupRoot, "Quit_pop", 8008, null, popup);
        quit.AddComponent<Dradetix_QuitWndManager>();
        Btn(quit.transform, "Quit").onClick.AddListener(gm.Quit);
        gm.wnd = quit;
    }

    /// <summary>
    /// Every object is named because the console host finds widgets by name among active objects,
    /// so click, toggle and type commands use exactly these names. Parenting keeps local values,
    /// and inactive objects serve as pool prefabs and sub-windows until they are shown.
    /// </summary>
    static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent, false);
        if (!active)
            go.SetActive(false);
        return go;
    }

    static Text Label(Transform parent, string name, string text = "")
    {
        Text label = Go(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Btn(Transform parent, string name)
    {
        return Go(name, parent).AddComponent<Button>();
    }

    /// <summary>
    /// Fills each empty public UI field of a component with a child named prefix_field, as the
    /// scene's hierarchy holds it; the listed GameObject fields get a Button.
    /// </summary>
    static void Wire(Component c, string prefix, params string[] buttons)
    {
        // Only fields declared on the component's own class are filled, not inherited ones; a
        // field that already holds an object is kept.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (f.GetValue(c) as UnityEngine.Object != null)
                continue;
            // Leading underscores are dropped, so field _Title with prefix Lab0 gives a child
            // named Lab0_Title.
            string name = prefix + "_" + f.Name.TrimStart('_');
            Type t = f.FieldType;
            if (t == typeof(GameObject))
            {
                GameObject go = Go(name, c.transform);
                // Button names are matched against the field name as written, underscore included,
                // such as _btn.
                if (Array.IndexOf(buttons, f.Name) >= 0)
                    go.AddComponent<Button>();
                f.SetValue(c, go);
            }
            else if (t == typeof(Transform))
                f.SetValue(c, Go(name, c.transform).transform);
            else if (typeof(Component).IsAssignableFrom(t))
                f.SetValue(c, Go(name, c.transform).AddComponent(t));
        }
    }

    /// <summary>A lock overlay's texts are its children, so they hide with it.</summary>
    static void LockTexts(GameObject overlay, params Text[] texts)
    {
        foreach (Text text in texts)
            text.transform.SetParent(overlay.transform, false);
    }

    static GameObject Window(Transform popupRoot, string name, int titleID, Transform menu, Dradetix_Popup popup)
    {
        GameObject wnd = Go(name, popupRoot);
        wnd.AddComponent<Dradetix_IniitPopup>();
        LocalString title = wnd.AddComponent<LocalString>();
        if (titleID > 0)
            title.locasDatas.Add(new LocalData { _stringID = titleID, _text = Label(wnd.transform, name + "_Title") });
        // The close button hides the main popup, and the menu button shows this window through the
        // same popup.
        Btn(wnd.transform, name + "_Close").onClick.AddListener(popup.Hide);
        if (menu != null)
            Btn(menu, "Btn_" + name).onClick.AddListener(() => popup.Show(wnd));
        return wnd;
    }

    static GameObject SubWindow(Transform parent, string name, Dradetix_Popup popup, Action onClose = null)
    {
        // Sub-windows start inactive. An onClose action is added before HideSub, so it runs first
        // when close is clicked.
        GameObject wnd = Go(name, parent, false);
        Button close = Btn(wnd.transform, name + "_Close");
        if (onClose != null)
            close.onClick.AddListener(() => onClose());
        close.onClick.AddListener(popup.HideSub);
        return wnd;
    }

    static T Badge<T>(Transform menu, string window) where T : Component
    {
        // Find looks only at direct children of the menu, so the Btn_ button must already be
        // there; the badge component goes on that button.
        return menu.Find("Btn_" + window).gameObject.AddComponent<T>();
    }

    static GameObject Buff(Transform parent, string name, int id)
    {
        G2_Buff buff = Go(name, parent).AddComponent<G2_Buff>();
        buff._buffID = id;
        buff._remainingTimeText = Label(buff.transform, name + "_Time");
        return buff.gameObject;
    }

    static void SkillButton(Transform canvas, string name, int skill, UnityEngine.Events.UnityAction onClick)
    {
        GameObject go = Go(name, canvas);
        Dradetix_SkillBtnMoney button = go.AddComponent<Dradetix_SkillBtnMoney>();
        button._SkillID = skill;
        button._skilIBtn = go.AddComponent<Button>();
        button._skilIBtn.onClick.AddListener(onClick);
        Wire(button, name);
        SkillLock(go, skill, button._lockImage);
    }

    static void SkillLock(GameObject go, int skill, GameObject lockImage)
    {
        // G2_Skill on the same object gets the skill slot and the lock image that Wire created.
        G2_Skill locked = go.AddComponent<G2_Skill>();
        locked._skillListNo = skill;
        locked._LockbtnObj = lockImage;
    }

    static void Pool(ObjectPool pool, string name, Func<GameObject> prefab)
    {
        // The pool holds the prefab under the given name, the same name used with PopFromPool and
        // repeated in each prefab's poolItemName.
        pool.poolItems.Add(new PoolItem { name = name, prefab = EngineHost.Prefab(prefab) });
    }

    static GameObject Bullet(string name, bool damages)
    {
        GameObject go = Go(name, null, false);
        G2_Bullet01 bullet = go.AddComponent<G2_Bullet01>();
        bullet.poolItemName = name;
        bullet.moveSpeed = 10f;
        bullet.lifeTime = 1f;
        // The damages flag sets _isTrigger. The box is a trigger either way, and the Rigidbody
        // lets trigger contacts register in Unity physics.
        bullet._isTrigger = damages;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(0.5f, 0.5f, 0.5f);
        go.AddComponent<Rigidbody>();
        return go;
    }

    static GameObject Loot(string name)
    {
        GameObject go = Go(name, null, false);
        go.AddComponent<SpriteRenderer>();
        G2_ItemLoot loot = go.AddComponent<G2_ItemLoot>();
        loot.poolItemName = name;
        G2_Bullet01 mover = go.AddComponent<G2_Bullet01>();
        mover.poolItemName = name;
        mover.moveSpeed = 5f;
        // The mover lives one second longer than the loot's own duration, read from the new
        // G2_ItemLoot's default value.
        mover.lifeTime = loot.duration + 1f;
        go.AddComponent<BoxCollider>().size = Vector3.one;
        go.AddComponent<Animator>();
        return go;
    }

    static GameObject Fly(string name, Vector3 target)
    {
        GameObject go = Go(name, null, false);
        G2_Bullet01 fly = go.AddComponent<G2_Bullet01>();
        fly.poolItemName = name;
        // A fly effect moves toward the fixed point it was built with and lasts half a second.
        fly._target = target;
        fly.moveSpeed = 5f;
        fly.lifeTime = 0.5f;
        return go;
    }

    static GameObject Ship(string name)
    {
        GameObject ship = Go(name);
        // Ships appear at y -4, with left, right and center pivots half a unit above. Drones
        // appear at y -3, with pivots one unit to each side.
        ship.transform.position = new Vector3(0, -4, 0);
        Go("Pivot_L", ship.transform).transform.localPosition = new Vector3(-0.5f, 0.5f, 0);
        Go("Pivot_R", ship.transform).transform.localPosition = new Vector3(0.5f, 0.5f, 0);
        Go("Pivot_Center", ship.transform).transform.localPosition = new Vector3(0, 0.5f, 0);
        Go("Effect_AttackAtOnece", ship.transform).AddComponent<ParticleSystem>();
        return ship;
    }

    static GameObject Drone(string name)
    {
        GameObject go = Go(name);
        go.transform.position = new Vector3(0, -3, 0);
        go.AddComponent<Animator>();
        G2_Dron dron = go.AddComponent<G2_Dron>();
        Wire(dron, "Dron");
        Go("DronPivot_L", go.transform).transform.localPosition = new Vector3(-1, 0, 0);
        Go("DronPivot_R", go.transform).transform.localPosition = new Vector3(1, 0, 0);
        return go;
    }
}
