// The scenes as code: what Unity's scene files would hold, with just the objects and serialized
// values that the scripts look up.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // The goal's place in a stage, where the goal image waits on the main scene.
    static readonly Vector3 goalPosition = new Vector3(2.0f, -6.0f, 0.0f);

    public static void Register()
    {
        Engine.RegisterScene("Main", BuildMain);
        Engine.RegisterScene("StageSelect", BuildStageSelect);
        Engine.RegisterScene("StageBase", BuildStageBase);
        for (int i = 0; i < StageNameManager.stageAry.Length; i++)
        {
            int stageNo = i;
            Engine.RegisterScene(StageNameManager.stageAry[i], () => BuildStage(stageNo));
        }
    }

    static GameObject Make(string name, Vector3 position, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        if (parent != null) { go.transform.parent = parent.transform; }
        return go;
    }

    // Adds a component and sets its serialized fields: name, value, name, value...
    static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        T component = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            Engine.SetField(component, (string)fields[i], fields[i + 1]);
        }
        return component;
    }

    static T Collider<T>(GameObject go, bool isTrigger) where T : Collider2D
    {
        T collider = go.AddComponent<T>();
        collider.isTrigger = isTrigger;
        return collider;
    }

    static void BuildMain()
    {
        GameObject cam = Make("Main Camera", new Vector3(0.0f, 0.0f, -10.0f));
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>().orthographicSize = 8.0f;

        GameObject manager = Make("GameManager", Vector3.zero);
        manager.AddComponent<GameManager>();
        manager.AddComponent<TransitionManager>();
        manager.AddComponent<InterAdManager>();
        GameObject fade = Make("WhiteFade", Vector3.zero, manager);
        fade.AddComponent<Image>();
        fade.AddComponent<WhiteFade>();
        // The target image starts before the goal image hides it, so its Start has run by the clear.
        GameObject targetImage = Make("TargetImage", goalPosition);
        targetImage.AddComponent<SpriteRenderer>();
        Add<TargetImage>(targetImage, "waitTime", 0.5f, "rotateTime", 1.0f, "timeMax", 2.0f);
        GameObject goalImage = Make("GoalImage", goalPosition, manager);
        goalImage.AddComponent<SpriteRenderer>();
        goalImage.AddComponent<GoalImage>();
        targetImage.transform.parent = goalImage.transform;

        GameObject bgm = Make("BGM", Vector3.zero);
        bgm.AddComponent<Animator>();
        bgm.AddComponent<BGM>();
        Make("GoogleAnalytics", Vector3.zero).AddComponent<GoogleAnalyticsV4>();

        GameObject panel = Make("SEVolume", Vector3.zero);
        panel.AddComponent<SEVolume>();
        Make("Text", Vector3.zero, panel).AddComponent<Text>();
        Make("BGMSEManager", Vector3.zero, panel).AddComponent<BGMSEManager>();
    }

    // The map: a button per stage, zigzagging up, with the bar to the stage it comes from.
    static void BuildStageSelect()
    {
        GameObject manager = Make("StageManager", Vector3.zero);
        manager.AddComponent<StageManager>();
        for (int i = 0; i < StageNameManager.stageAry.Length; i++)
        {
            Vector3 position = new Vector3(i % 2 == 0 ? -2.0f : 2.0f, -6.0f + 2.5f * i, 0.0f);
            GameObject parent = Make("Map" + i.ToString("D2"), position, manager);
            Add<ButtonParent>(parent, "stageNo", i);
            Make("Button" + i.ToString("D2"), position, parent).AddComponent<CircleButton>();
            GameObject bar = Make("Bar" + i.ToString("D2"), position, parent);
            bar.AddComponent<Image>();
            bar.AddComponent<Bar>();
        }
    }

    static void BuildStageBase()
    {
        GameObject ufo = Make("UFO", new Vector3(0.0f, 5.0f, 0.0f));
        ufo.AddComponent<Rigidbody2D>();
        Collider<CircleCollider2D>(ufo, false);
        ufo.AddComponent<ShipCollider>();
        GameObject light = Make("Light", new Vector3(0.0f, 3.0f, 0.0f), ufo);
        Collider<PolygonCollider2D>(light, true);
        GameObject barPrefab = Engine.Prefab("LightBar");
        barPrefab.AddComponent<SpriteRenderer>();
        barPrefab.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController
        {
            animationClips = new[] { new AnimationClip { length = 1.0f } }
        };
        UFO.Light ufoLight = Add<UFO.Light>(light, "power", 10.0f, "charge_time", 0.5f);
        Add<UFO.LightAnimationController>(light, "barPrefab", barPrefab, "max_alpha", 0.8f, "min_alpha", 0.2f, "charge_time", 0.5f);
        UFO.Ship ship = Add<UFO.Ship>(ufo, "ufo_light", ufoLight, "speed", 5.0f, "min_rate", 0.3f, "max_rate", 1.0f);

        GameObject targetObject = Make("Target", new Vector3(-2.0f, -6.0f, 0.0f));
        targetObject.tag = "Target";
        targetObject.AddComponent<Rigidbody2D>();
        Collider<CircleCollider2D>(targetObject, false);
        Target target = targetObject.AddComponent<Target>();

        GameObject goalObject = Make("Goal", goalPosition);
        Collider<CircleCollider2D>(goalObject, true).radius = 1.0f;
        Goal goal = goalObject.AddComponent<Goal>();
        Add<GoalFixer>(goalObject, "power", 5.0f);
        GameObject clearObject = Make("ClearTrigger", goalPosition, goalObject);
        Collider<BoxCollider2D>(clearObject, true);
        ClearTrigger clearTrigger = clearObject.AddComponent<ClearTrigger>();

        GameObject circleObject = Make("ClearCircle", goalPosition);
        circleObject.AddComponent<Animator>();
        ClearCircle circle = circleObject.AddComponent<ClearCircle>();
        ScreenShot screenShot = Make("ScreenShot", Vector3.zero).AddComponent<ScreenShot>();
        Add<PlayManager>(Make("PlayManager", Vector3.zero),
            "clearTrigger", clearTrigger, "target", target, "goal", goal, "circle", circle, "screenShot", screenShot);

        Make("Back", Vector3.zero).AddComponent<Back>();
        Make("Retry", Vector3.zero).AddComponent<Retry>();

        GameObject leftWall = Make("LeftWall", Vector3.zero);
        leftWall.transform.localScale = new Vector3(1.0f, 20.0f, 1.0f);
        Collider<BoxCollider2D>(leftWall, false);
        leftWall.AddComponent<LeftWall>();
        GameObject rightWall = Make("RightWall", Vector3.zero);
        rightWall.transform.localScale = new Vector3(1.0f, 20.0f, 1.0f);
        Collider<BoxCollider2D>(rightWall, false);
        rightWall.AddComponent<RightWall>();
        GameObject leftTree = Make("LeftTree", new Vector3(0.0f, -6.0f, 0.0f));
        leftTree.transform.localScale = new Vector3(2.0f, 2.0f, 1.0f);
        leftTree.AddComponent<LeftTree>();
        GameObject rightTree = Make("RightTree", new Vector3(0.0f, -6.0f, 0.0f));
        rightTree.transform.localScale = new Vector3(2.0f, 2.0f, 1.0f);
        rightTree.AddComponent<RightTree>();

        GameObject stageText = Make("StageText", new Vector3(0.0f, 7.0f, 0.0f));
        stageText.AddComponent<SwitchText>();
        Make("JapaneseText", new Vector3(0.0f, 7.0f, 0.0f), stageText).AddComponent<SpriteRenderer>();
        Make("EnglishText", new Vector3(0.0f, 7.0f, 0.0f), stageText).AddComponent<SpriteRenderer>();

        GameObject vacuum = Make("VacuumTutorial", Vector3.zero);
        vacuum.AddComponent<Animator>();
        VacuumTutorial vacuumTutorial = Add<VacuumTutorial>(vacuum, "target", target, "ufo_light", ufoLight);
        GoalTutorial goalTutorial = Add<GoalTutorial>(Make("GoalTutorial", goalPosition), "goal", goal);
        GameObject hand = Make("DragMove", Vector3.zero);
        DragMove dragMove = hand.AddComponent<DragMove>();
        Add<Drag>(hand, "ship", ship);
        // The hints are saved hidden; the tutorial shows them.
        vacuum.SetActive(false);
        goalTutorial.gameObject.SetActive(false);
        hand.SetActive(false);
        Add<TutorialManager>(Make("TutorialManager", Vector3.zero), "ufo", ship, "goal", goal,
            "dragMove", dragMove, "vacuumTutorial", vacuumTutorial, "goalTutorial", goalTutorial, "clearTrigger", clearTrigger);
    }

    // Every stage holds each gimmick; the circle force's size goes small, middle, large by stage.
    static void BuildStage(int stageNo)
    {
        GameObject obstacle = Engine.Prefab("Obstacle");
        Collider<BoxCollider2D>(obstacle, false);
        GameObject triangle = Engine.Prefab("TriangleObstacle");
        Collider<PolygonCollider2D>(triangle, false);

        GameObject plank = Make("Plank", new Vector3(-1.0f, -2.0f, 0.0f));
        plank.tag = "Plank";
        plank.transform.localScale = new Vector3(4.0f, 0.5f, 1.0f);
        plank.AddComponent<Rigidbody2D>();
        Collider<BoxCollider2D>(plank, false);
        plank.AddComponent<Plank>();
        plank.AddComponent<PlankBox>();

        GameObject piston = Make("Piston", new Vector3(3.0f, 0.0f, 0.0f));
        piston.tag = "Piston";
        piston.AddComponent<Rigidbody2D>();
        Collider<BoxCollider2D>(piston, false);
        Add<Piston>(piston, "radius", 1.0f, "speed", (float)Math.PI, "offset", 0.0f, "verticalMove", true);

        GameObject force = Make("CircleForce", new Vector3(-2.0f, 2.0f, 0.0f));
        Collider<CircleCollider2D>(force, true);
        Add<CircleForce>(force, "size", (CircleForce.Size)(stageNo % 3), "color", new Color(0.5f, 0.8f, 1.0f),
            "power", 3.0f, "offset", 0.5f);
        foreach (string size in new[] { "Small", "Middle", "Large" })
        {
            GameObject child = Make(size, force.transform.position, force);
            child.AddComponent<SpriteRenderer>();
            child.AddComponent<SpriteMask>();
            GameObject donut = Make(size + "Donut", force.transform.position, child);
            donut.AddComponent<SpriteRenderer>();
            donut.AddComponent<SpriteMask>();
            Add<Donut>(donut, "period", 1.0f, "lag", 0.0f, "retain", 0.5f);
        }

        Add<Ceiling>(Make("Ceiling", new Vector3(0.0f, 8.5f, 0.0f)), "obstacle", obstacle);
        Add<UpperUfoObstacle>(Make("UpperUfoObstacle", new Vector3(-4.0f, 4.0f, 0.0f)), "obstacle", obstacle);
        Add<PopSet>(Make("PopSet", Vector3.zero), "obstacle", obstacle, "triangleObstacle", triangle);

        if (stageNo == 0) { Make("Tutorial", Vector3.zero).AddComponent<Tutorial>(); }
    }
}
