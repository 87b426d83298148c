/*
 * Builds each scene's objects in code. Register gives Host one builder per scene name, and each
 * builder creates a camera, canvas UI and gameplay objects, then sets their public fields to point
 * at one another. Stage1 is built in steps that share the static fields. BuildStage1 makes the
 * HUD, player, managers and menus, and BuildSkills fills skillPickups. BuildWorld then reads
 * skillPickups and statWindow, so that order must hold. Templates are parented under an inactive
 * "Prefabs" object, so they exist but stay inactive in the hierarchy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

public static partial class Scenes
{
    static GameObject player;
    /// <summary>
    /// Stage1's stat window. BuildWorld points the spawn flag's ActiveObject at it, so it must be
    /// set before BuildWorld runs.
    /// </summary>
    static GameObject statWindow;
    /// <summary>
    /// One pickup per skill effect, filled by BuildSkills and handed to the chest template in
    /// BuildWorld.
    /// </summary>
    static List<GameObject> skillPickups;

    /// <summary>
    /// Program loads "StartScene" by this name, so the key and that call must agree.
    /// </summary>
    public static void Register()
    {
        Host.RegisterScene("StartScene", BuildStart);
        Host.RegisterScene("Stage1", BuildStage1);
        Host.RegisterScene("GameOver", BuildGameOver);
    }

    /// <summary>
    /// The parent is set before the position, and the position is a world position. So (x, y) is
    /// where the child lands in the world at build time, and it follows the parent only from then
    /// on. That is why BuildStage1 moves the player to (0, -7) after its children exist: "feet",
    /// made at (0, -0.5), ends at (0, -7.5).
    /// </summary>
    static GameObject Obj(string name, GameObject parent, float x, float y)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
        {
            g.transform.SetParent(parent.transform);
        }
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    static T Add<T>(GameObject g) where T : Component
    {
        return g.AddComponent<T>();
    }

    static BoxCollider2D Box(GameObject g, float w, float h, bool trigger)
    {
        BoxCollider2D box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        return box;
    }

    static Rigidbody2D Body(GameObject g, float gravity)
    {
        Rigidbody2D body = g.AddComponent<Rigidbody2D>();
        body.gravityScale = gravity;
        return body;
    }

    /// <summary>
    /// A one-second mono clip of 44100 samples at 44100 Hz, not streamed.
    /// </summary>
    static AudioClip Clip(string name)
    {
        return AudioClip.Create(name, 44100, 1, 44100, false);
    }

    /// <summary>
    /// Each call makes a separate clip, even for the same name.
    /// </summary>
    static AudioSource Sound(GameObject g, string clip)
    {
        AudioSource source = g.AddComponent<AudioSource>();
        source.clip = Clip(clip);
        return source;
    }

    static Image Img(string name, GameObject parent)
    {
        return Obj(name, parent, 0, 0).AddComponent<Image>();
    }

    static Text Txt(string name, GameObject parent, string s)
    {
        Text t = Obj(name, parent, 0, 0).AddComponent<Text>();
        t.text = s;
        return t;
    }

    /// <summary>
    /// Camera.main looks for the "MainCamera" tag, so Commands.Mouse and Show depend on it. A z of
    /// -10 keeps the camera in front of objects built at z 0.
    /// </summary>
    static GameObject Cam(float size)
    {
        GameObject cam = Obj("Main Camera", null, 0, 0);
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>().orthographicSize = size;
        return cam;
    }

    static ExitButton ExitBtn(string name, GameObject parent)
    {
        GameObject g = Obj(name, parent, 0, 0);
        ExitButton exit = Add<ExitButton>(g);
        exit.click = Sound(g, "click");
        return exit;
    }

    static void BuildStart()
    {
        Cam(5f);
        GameObject canvas = Obj("Canvas", null, 0, 0);
        Add<CusorVisible>(canvas);
        GameObject startObj = Obj("StartButton", canvas, 0, 0);
        StartButton start = Add<StartButton>(startObj);
        start.click = Sound(startObj, "click");
        start.img = Img("LoadingBar", canvas);
        // The loading bar starts empty.
        start.img.fillAmount = 0;
        start.border = Img("LoadingBorder", canvas);

        Help help = Add<Help>(Obj("Help", canvas, 0, 0));
        help.click = start;
        help.panel = Obj("HelpPanel", canvas, 0, 0);
        help.btns = new[] { Obj("StatHelp", help.panel, 0, 0), Obj("SkillHelp", help.panel, 0, 0), Obj("ShortCutHelp", help.panel, 0, 0) };
        help.text = Txt("HelpText", help.panel, "");
        help.textObj = help.text.gameObject;
        // The help text starts hidden. Help receives both the Text and its GameObject.
        help.textObj.SetActive(false);
        ExitBtn("Exit", canvas);

        Tutorial tutorial = Add<Tutorial>(Obj("Tutorial", canvas, 0, 0));
        // Four dialog images. Each named field then takes one by index: 0 inGame, 1 skillUI, 2
        // statUI, 3 map.
        tutorial.dialog = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            tutorial.dialog[i] = Obj("Dialog" + i, tutorial.gameObject, 0, 0);
            Add<Image>(tutorial.dialog[i]);
        }
        tutorial.inGame = tutorial.dialog[0].GetComponent<Image>();
        tutorial.skillUI = tutorial.dialog[1].GetComponent<Image>();
        tutorial.statUI = tutorial.dialog[2].GetComponent<Image>();
        tutorial.map = tutorial.dialog[3].GetComponent<Image>();
        tutorial.text = Txt("TutorialText", tutorial.gameObject, "");

        GameObject slime = Obj("Slime", null, 0, -2);
        Body(slime, 1f);
        // The slime rests on the floor: the floor box at y -3 is 1 tall, so its top is at -2.5,
        // which is the bottom of the slime's 1x1 box at y -2.
        Box(slime, 1f, 1f, false);
        Add<Animator>(slime);
        Add<SpriteRenderer>(slime);
        AI_Start_Player ai = Add<AI_Start_Player>(slime);
        Box(Obj("Floor", null, 0, -3), 20f, 1f, false);
        // The walls are 1 wide and centred at ±10.5, so their inner faces sit at ±10, the ends of
        // the 20-wide floor.
        Box(Obj("WallLeft", null, -10.5f, 0), 1f, 10f, false);
        Box(Obj("WallRight", null, 10.5f, 0), 1f, 10f, false);
        // Two edge triggers at x ±8, inside the walls, both report to the same AI_Start_Player.
        Box(Obj("EdgeLeft", null, -8, -2), 1f, 2f, true).gameObject.AddComponent<AI_Start_Col>().ai = ai;
        Box(Obj("EdgeRight", null, 8, -2), 1f, 2f, true).gameObject.AddComponent<AI_Start_Col>().ai = ai;
    }

    static void BuildGameOver()
    {
        Cam(5f);
        GameObject canvas = Obj("Canvas", null, 0, 0);
        Add<CusorVisible>(canvas);
        Txt("GameOverText", canvas, "GAME OVER");
        ExitBtn("Main", canvas);
        ExitBtn("Exit", canvas);
    }

    static void BuildStage1()
    {
        GameObject prefabs = Obj("Prefabs", null, 0, 0);
        // Deactivated first, so every template parented under it is inactive in the hierarchy from
        // the moment it is made.
        prefabs.SetActive(false);
        // An orthographic size of 16 shows 32 world units of height, more than the 20-high rooms
        // BuildWorld makes.
        GameObject cam = Cam(16f);
        GameObject canvas = Obj("Canvas", null, 0, 0);
        Obj("Trash", null, 0, 0);

        GameObject cursor = Obj("cursor", null, 0, 0);
        Box(cursor, 0.2f, 0.2f, true);
        Add<CursorManager>(cursor);
        // The use timer bar sits 1 unit above the cursor and starts hidden.
        GameObject useBar = Obj("UseTimerBar", cursor, 0, 1);
        Img("UseTimerBarIn", useBar);
        useBar.SetActive(false);
        SkillExplanation pointTip = Add<SkillExplanation>(cursor);
        pointTip.dialogObj = Obj("CursorDialog", canvas, 0, 0);
        pointTip.text = Txt("CursorDialogText", pointTip.dialogObj, "");

        Txt("HpText", canvas, "100 / 100");
        Image hpBar = Img("HpBar", canvas);
        Image manaBar = Img("ManaBar", canvas);
        Text manaText = Txt("ManaText", canvas, "100 / 100");
        Text statText = Txt("StatText", canvas, "Stat Point:0");
        Text moneyText = Txt("MoneyText", canvas, "0");
        Image dashBar = Img("DashBar", canvas);
        Image gluttonyBar = Img("GluttonyBar", canvas);
        GameObject bars = Obj("SkillBars", canvas, 0, 0);
        // Four Skill_CoolDown images go under SkillBars. BuildSkills also gives this parent to
        // every pickup's GetSkill.
        for (int i = 0; i < 4; i++)
        {
            Add<Skill_CoolDown>(Img("SkillBar" + i, bars).gameObject);
        }

        player = Obj("Player", null, 0, 0);
        player.tag = "Player";
        // Gravity scale 3, three times that of the pickups and enemies.
        Body(player, 3f);
        Box(player, 1f, 1f, false);
        Animator animator = Add<Animator>(player);
        Add<SpriteRenderer>(player);
        Player p = Add<Player>(player);
        p.mainCam = cam;
        Dash dash = Add<Dash>(player);
        dash.dashBar = dashBar;
        dash.divisionObj = Img("DashDivider", prefabs).gameObject;
        p.gluttony = Add<Gluttony>(player);
        p.gluttony.ani = animator;
        p.gluttony.cooldownBar = gluttonyBar;
        // The feet trigger is centred on the bottom edge of the player's 1x1 box (y -0.5) and is
        // 0.8 wide, so it overlaps what the player stands on without reaching past the player's
        // sides.
        Box(Obj("feet", player, 0, -0.5f), 0.8f, 0.2f, true).gameObject.AddComponent<CheckJump>();
        GameObject explain = Obj("explain", player, 0, 0);
        // A 4 by 2 trigger around the player for SkillExplainPlayer. Its dialog lives on the
        // canvas, not on the player.
        Box(explain, 4f, 2f, true);
        SkillExplainPlayer standTip = Add<SkillExplainPlayer>(explain);
        standTip.dialogObj = Obj("ExplainDialog", canvas, 0, 0);
        standTip.text = Txt("ExplainText", standTip.dialogObj, "");
        GameObject area = Obj("SkillArea", player, 0, 0);
        Add<SpriteRenderer>(area);
        Add<CircleCollider2D>(area).isTrigger = true;
        Add<SkillArea>(area);
        // SkillArea starts inactive, and SkillAreas is an empty holder beside it.
        area.SetActive(false);
        Obj("SkillAreas", player, 0, 0);
        // The player is moved last so every child keeps its offset (see Obj).
        player.transform.position = new Vector3(0, -7, 0);

        Add<HpManager>(Obj("HpManager", null, 0, 0)).img = hpBar;
        ManaManager mana = Add<ManaManager>(Obj("ManaManager", null, 0, 0));
        mana.inside = manaBar;
        mana.text = manaText;
        Add<SkillManager>(Obj("SkillManager", null, 0, 0));
        Add<Money>(Obj("Money", null, 0, 0)).text = moneyText;

        GameObject soundObj = Obj("SoundManager", null, 0, 0);
        Sound(soundObj, "click");
        SoundManager sound = Add<SoundManager>(soundObj);
        // sound.skill_[i] holds the clip named skills[i], so this list's order sets the array's
        // index order.
        string[] skills = { "Fireball", "Wave", "Thunder", "Spark", "Meteor", "Needle", "WarCry", "FireCircle", "Explosion", "Buff", "ManaRecover", "Gluttony" };
        sound.skill_ = new AudioClip[skills.Length];
        for (int i = 0; i < skills.Length; i++)
        {
            sound.skill_[i] = Clip(skills[i]);
        }
        sound.ui_ = new[] { Clip("click"), Clip("Damaged") };
        sound.obj_ = new[] { Clip("Chest"), Clip("potionEffect"), Clip("getItem") };

        GameObject themeObj = Obj("ThemeSoundManager", null, 0, 0);
        ThemeSoundManager theme = Add<ThemeSoundManager>(themeObj);
        theme.spawn = Sound(Obj("SpawnTheme", themeObj, 0, 0), "spawnTheme");
        theme.enemy = Sound(Obj("EnemyTheme", themeObj, 0, 0), "enemyTheme");
        theme.boss = Sound(Obj("BossTheme", themeObj, 0, 0), "bossTheme");

        GameObject pauseObj = Obj("PausePanel", canvas, 0, 0);
        PausePanel pause = Add<PausePanel>(pauseObj);
        GameObject alertObj = Obj("Alert", canvas, 0, 0);
        Alert alert = Add<Alert>(alertObj);
        alert.alertObj = Obj("AlertBox", alertObj, 0, 0);
        alert.alertText = Txt("AlertText", alert.alertObj, "");

        statWindow = Obj("StatWindow", canvas, 0, 0);
        Add<StatButton>(statWindow).canvas = statWindow;
        p.statCanvas = statWindow;
        StatusManager status = Add<StatusManager>(Obj("StatusManager", null, 0, 0));
        status.statText = statText;
        status.popupStatPoint = Txt("StatPointText", statWindow, "남은 스텟포인트: 0");
        status.agilityPoint = Txt("AgilityText", statWindow, "1");
        status.spellPoint = Txt("SpellText", statWindow, "1");
        status.healthPoint = Txt("HealthText", statWindow, "1");
        Add<UnActiveObject>(Obj("Exit", statWindow, 0, 0)).obj = statWindow;
        // Hidden only once its children are built. The player, the pause panel and BuildWorld's
        // flag all hold it.
        statWindow.SetActive(false);

        GameObject manageObj = Obj("SkillManage", canvas, 0, 0);
        SkillManage manage = Add<SkillManage>(manageObj);
        manage.panel = Obj("SkillPanel", manageObj, 0, 0);
        manage.clickBtn = SlotButton("ClickButton", manage.panel, SkillManageButton.key.click);
        manage.key1Btn = SlotButton("Key1Button", manage.panel, SkillManageButton.key.key1);
        manage.key2Btn = SlotButton("Key2Button", manage.panel, SkillManageButton.key.key2);
        manage.key3Btn = SlotButton("Key3Button", manage.panel, SkillManageButton.key.key3);
        manage.click_text = manage.clickBtn.text;
        manage.key1_text = manage.key1Btn.text;
        manage.key2_text = manage.key2Btn.text;
        manage.key3_text = manage.key3Btn.text;
        Add<SkillDeleteDialog>(Obj("SkillDeleteDialog", canvas, 0, 0));

        pause.pauseObj = Obj("Pause", pauseObj, 0, 0);
        pause.Theme = theme;
        pause.Effect = sound;
        pause.skillDel = manage;
        pause.stat = statWindow;
        pause.textTheme = Txt("ThemeText", pause.pauseObj, "BGM:50");
        pause.textEffect = Txt("EffectText", pause.pauseObj, "EFFECT:100");
        pause.sliderTheme = Add<Slider>(Obj("ThemeSlider", pause.pauseObj, 0, 0));
        // The starting values match the texts above, 0.5 for BGM:50 and 1 for EFFECT:100. They are
        // set before the listeners are added, so building runs neither handler, while later
        // changes through the slider, such as Commands' set, do run them.
        pause.sliderTheme.value = 0.5f;
        pause.sliderTheme.onValueChanged.AddListener(v => pause.onThemeSoundSliderValueChanged());
        pause.sliderEffect = Add<Slider>(Obj("EffectSlider", pause.pauseObj, 0, 0));
        pause.sliderEffect.value = 1f;
        pause.sliderEffect.onValueChanged.AddListener(v => pause.onEffectSoundSliderValueChanged());

        // BuildSkills must run before BuildWorld, which gives skillPickups to the chest.
        BuildSkills(prefabs, bars);
        BuildWorld(prefabs);

        // Updated after the skill panel and the map, whose Escape frees the skills, so a pause
        // keeps them blocked; the stat window after the pause, so it keeps the cursor shown.
        GameObject menus = Obj("Menus", null, 0, 0);
        pauseObj.transform.SetParent(menus.transform);
        statWindow.transform.SetParent(menus.transform);
    }

    /// <summary>
    /// The label is a child named after the button plus "Text". SkillManage takes these same Text
    /// objects as its *_text fields.
    /// </summary>
    static SkillManageButton SlotButton(string name, GameObject panel, SkillManageButton.key key)
    {
        SkillManageButton button = Add<SkillManageButton>(Obj(name, panel, 0, 0));
        button.myKey = key;
        button.text = Txt(name + "Text", button.gameObject, "");
        return button;
    }

    static void BuildSkills(GameObject prefabs, GameObject bars)
    {
        GameObject fireball = Obj("Fireball", prefabs, 0, 0);
        // A half-size fireball with a trigger polygon and zero gravity, so it is not pulled down.
        fireball.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        Add<PolygonCollider2D>(fireball).isTrigger = true;
        Body(fireball, 0f);
        Add<FireBall>(fireball);

        GameObject wave = Obj("Wave", prefabs, 0, 0);
        Box(wave, 0.5f, 1f, true);
        Body(wave, 0f);
        Add<Wave>(wave);

        GameObject thunder = Obj("Thunder", prefabs, 0, 0);
        Box(thunder, 1f, 4f, true);
        // Thunder has no Rigidbody2D, unlike Fireball, Wave, Needle and Meteor.
        Add<Thunder>(thunder);

        GameObject spark = Obj("Spark", prefabs, 0, 0);
        // Spark's collider and component sit on the child SparkHit, not on the Spark root.
        GameObject sparkHit = Obj("SparkHit", spark, 0, 0);
        Add<CircleCollider2D>(sparkHit).isTrigger = true;
        Add<Spark>(sparkHit);

        GameObject meteor = Obj("Meteor", prefabs, 0, 0);
        // Meteor has a solid box and falls with gravity 2, unlike the trigger-only skills.
        Body(meteor, 2f);
        Box(meteor, 1f, 1f, false);
        Sound(meteor, "MeteorHit");
        Add<CollisionEffectSound>(meteor);
        Add<Meteor>(meteor);

        GameObject needle = Obj("Needle", prefabs, 0, 0);
        Box(needle, 0.2f, 0.6f, true);
        Body(needle, 0f);
        Add<Needle>(needle);

        GameObject warCry = Obj("WarCry", prefabs, 0, 0);
        Add<CircleCollider2D>(warCry).radius = 2.5f;
        warCry.GetComponent<CircleCollider2D>().isTrigger = true;
        Add<WarCry>(warCry);

        GameObject fireCircle = Obj("FireCircle", prefabs, 0, 0);
        Add<CircleCollider2D>(fireCircle).isTrigger = true;
        Add<FireCircle>(fireCircle);

        // Explosion_Player is a template of its own. The Explosion template's ExplosionCircle
        // reaches its component through pref.
        GameObject hit = Obj("Explosion_Player", prefabs, 0, 0);
        Add<SpriteRenderer>(hit);
        GameObject explosion = Obj("Explosion", prefabs, 0, 0);
        Add<CircleCollider2D>(explosion).radius = 1.5f;
        explosion.GetComponent<CircleCollider2D>().isTrigger = true;
        ExplosionCircle circle = Add<ExplosionCircle>(explosion);
        circle.img = Add<SpriteRenderer>(explosion);
        circle.pref = Add<Explosion_Player>(hit);

        GameObject buff = Obj("Buff", prefabs, 0, 0);
        Add<SpriteRenderer>(buff);
        Add<Buff>(buff);

        GameObject manaRecover = Obj("ManaRecover", prefabs, 0, 0);
        Add<ParticleSystem>(manaRecover);
        // ManaRecover is only a particle effect with the two CFX components, and it has no
        // collider.
        Add<CFX_AutoDestructShuriken>(manaRecover);
        Add<CFX_AutoStopLoopedEffect>(manaRecover);

        skillPickups = new List<GameObject>();
        // Eleven effects get a pickup. Gluttony is a Player component made in BuildStage1 and gets
        // none, though SoundManager has a clip for it.
        foreach (GameObject effect in new[] { fireball, wave, thunder, spark, meteor, needle, warCry, fireCircle, explosion, buff, manaRecover })
        {
            // Each pickup is a template under Prefabs, named after its effect plus "Skill" (for
            // example FireballSkill), with its icon image also under Prefabs.
            GameObject pickup = Obj(effect.name + "Skill", prefabs, 0, 0);
            Body(pickup, 1f);
            Box(pickup, 1f, 1f, false);
            Add<SpriteRenderer>(pickup);
            GetSkill get = Add<GetSkill>(pickup);
            get.obj = effect;
            get.skillBar = bars;
            get.inside = Img(effect.name + "Icon", prefabs).gameObject;
            // The CommonSkill trigger is 3 wide and 0.85 tall, centred 0.575 below the pickup. It
            // therefore spans y -1.0 to -0.15 relative to the pickup, overlapping the bottom of
            // the 1x1 box at -0.5.
            GameObject zone = Obj("CommonSkill", pickup, 0, -0.575f);
            Box(zone, 3f, 0.85f, true);
            Add<SkillCollider>(zone).skill = get;
            skillPickups.Add(pickup);
        }
    }
}
