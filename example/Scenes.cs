/*
 * Builds each scene of the build list in code. Register hands every builder to Engine.AddScene
 * through Add, which wraps it: first a SceneLoader with its load panel, then the scene's own
 * objects, then Fill. Builders make objects with Obj and write chosen members by name with Set,
 * through reflection that reaches non-public members too. Fill then gives every still-null public
 * or serialized field of the game's scripts a value: a same-named or single matching object where
 * one exists, or else a new child. The static loadPanel, slowMo and dashboard pass objects from
 * Add and Level to the builder code that runs after them in the same scene build.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build list, each scene's objects made in code (the scene files are not here). Each scene
/// names what its scripts need; Fill gives every other unset field a new child object.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Every car list (player cars, bots, finish cars, showroom) is built from these names in this
    /// order, and Garage's stat rows line up with it.
    /// </summary>
    static readonly string[] CarNames = { "L06", "L08", "Z130" };
    /// <summary>
    /// DeclaredOnly means each type must be asked separately, so Set and Fill walk the base types
    /// themselves and reach inherited private fields too.
    /// </summary>
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    /// <summary>
    /// Written while a scene builds: loadPanel by Add, slowMo and dashboard by Level, then read by
    /// the builder code after them. Each new scene overwrites them.
    /// </summary>
    static GameObject loadPanel, slowMo, dashboard;

    public static void Register()
    {
        Add("Loader", Loader);
        Add("Menu", Menu);
        Add("ManekenChoose", ManekenChoose);
        Add("garage", Garage);
        Add("garage 1", Showroom);
        Add("WallCrashTest", WallCrash);
        Add("ManyWallsCrashTest", ManyWalls);
        Add("GlassWallCrashTest", GlassWall);
        Add("HeadOnCarCrashTest", HeadOnCar);
        Add("RampCrashTest", Ramp);
        Add("SideImpactCrashTest", () => Impact<SideImpactGameController>());
        Add("HeadOnCrashTest", HeadOnWall);
        Add("SideImpact2CarsCrashTest", () => Impact<SideImpact2CarsGameController>());
        Add("Desert", Desert);
        Add("City", City);
    }

    /// <summary>Each scene's own SceneLoader comes first, so it wakes before the scripts that ask it.</summary>
    static void Add(string name, Action build) => Engine.AddScene(name, () =>
    {
        var loader = Obj("SceneLoader").AddComponent<SceneLoader>();
        loadPanel = Obj("LoadPanel", loader.transform);
        // The loader's LoadPanel and loadImg are wired by hand; loadImg is an Image under the
        // panel.
        Set(loader, "LoadPanel", loadPanel, "loadImg", Obj("loadImg", loadPanel.transform).AddComponent<Image>());
        build();
        // Fill runs after the builder and only touches null fields, so every value the builder set
        // is kept.
        Fill();
    });

    /// <summary>
    /// Position is set after the parent, so z is a world position even for a child. An inactive
    /// object is tagged and placed before it is hidden.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true, string tag = "Untagged", float z = 0)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        g.transform.position = new Vector3(0, 0, z);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Pairs alternate name and value, as in Set(x, "speed", 1f, "SlideSpeed", 5f). Each name is
    /// tried from the most derived type upward, a field before a property. A name found on no type
    /// is skipped without error. Set returns its target, so calls can be nested inline.
    /// </summary>
    static T Set<T>(T target, params object[] pairs)
    {
        for (int i = 0; i < pairs.Length; i += 2)
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField((string)pairs[i], Members);
                var property = type.GetProperty((string)pairs[i], Members);
                if (field != null) field.SetValue(target, pairs[i + 1]);
                else if (property != null) property.SetValue(target, pairs[i + 1]);
                else continue;
                // Stops the walk up the base types once a member was set; continue above moves on
                // to the base type.
                break;
            }
        return target;
    }

    /// <summary>
    /// Sprites that carry only the given names.
    /// </summary>
    static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToArray();

    /// <summary>
    /// Unset fields of the game's scripts: a GameObject or Transform takes the scene's object of
    /// that name, a script the scene's only one of its kind; else a new child (GameObjects start
    /// hidden), a sprite or a material, and three of them for an array.
    /// </summary>
    static void Fill()
    {
        // A snapshot of the scene as the builder left it. Only these objects are matched by name;
        // children Fill adds later never are.
        var named = Engine.Objects.ToList();
        var done = new HashSet<GameObject>();
        // Each pass visits objects not seen before, so children made for one script's fields are
        // visited on the next pass and their own scripts get filled too. The loop ends when a pass
        // creates no new object.
        for (var todo = named; todo.Count > 0; todo = Engine.Objects.Where(g => !done.Contains(g)).ToList())
            foreach (var g in todo)
            {
                done.Add(g);
                // Only scripts from the assembly that holds SceneLoader are filled; engine and UI
                // components keep their defaults.
                foreach (var c in g.GetComponents<MonoBehaviour>().Where(c => c.GetType().Assembly == typeof(SceneLoader).Assembly))
                    for (var type = c.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                        foreach (var f in type.GetFields(Members).Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(c) == null))
                        {
                            var element = f.FieldType.GetElementType();
                            // An array of a fillable element gets three new items named after the
                            // field plus an index, for example cars0 to cars2. Because named is
                            // null here, array items are never matched to existing objects.
                            if (f.FieldType.IsArray && Fillable(element))
                            {
                                var array = Array.CreateInstance(element, 3);
                                for (int i = 0; i < 3; i++) array.SetValue(Make(c, f.Name + i, element, null), i);
                                f.SetValue(c, array);
                            }
                            else if (Fillable(f.FieldType)) f.SetValue(c, Make(c, f.Name, f.FieldType, named));
                        }
            }
    }

    /// <summary>
    /// Any Component counts, so game scripts, UI parts and Transform are all fillable.
    /// </summary>
    static bool Fillable(Type t) => t == typeof(GameObject) || t == typeof(Sprite) || t == typeof(Material) || typeof(Component).IsAssignableFrom(t);

    /// <summary>
    /// Sprites and materials are always new. When named is given, a case-insensitive name match
    /// supplies a GameObject or Transform, and a non-UI script type takes the scene's single
    /// instance of it. Everything else becomes a new child under the owner.
    /// </summary>
    static object Make(Component owner, string name, Type type, List<GameObject> named)
    {
        if (type == typeof(Sprite)) return new Sprite { name = name };
        if (type == typeof(Material)) return new Material { name = name };
        if (named != null)
        {
            // Case-insensitive, so a field levelSelectPanel finds the object LevelSelectPanel.
            var same = named.FirstOrDefault(g => string.Equals(g.name, name, StringComparison.OrdinalIgnoreCase));
            if (same != null && type == typeof(GameObject)) return same;
            if (same != null && type == typeof(Transform)) return same.transform;
            // Scripts in the UnityEngine.UI namespace skip this search and fall through to a new
            // child of their own.
            if (typeof(MonoBehaviour).IsAssignableFrom(type) && type.Namespace != "UnityEngine.UI")
            {
                var all = Engine.Objects.SelectMany(g => g.GetComponents<Component>()).Where(type.IsInstanceOfType).ToList();
                // With zero or several matches the field gets null. Its owner is already marked
                // done, so later passes leave it unset.
                return all.Count == 1 ? all[0] : null;
            }
        }
        // A GameObject field gets an inactive child; any other type gets an active one, since the
        // component added to it is meant to run.
        var child = Obj(name, owner.transform, type != typeof(GameObject));
        // A Transform field takes the child's transform; any other component type is added to the
        // child.
        return type == typeof(GameObject) ? child : typeof(Transform).IsAssignableFrom(type) ? child.transform : (object)child.AddComponent(type);
    }

    static void Loader()
    {
        // Each spinner sits under the load panel with an Image beside it and speed set to 1.
        foreach (var type in new[] { typeof(loadingbar), typeof(loadingcolorful), typeof(rotatetotate), typeof(simplerotate), typeof(SimpleLoading) })
        {
            var spinner = Obj(type.Name, loadPanel.transform);
            spinner.AddComponent<Image>();
            Set(spinner.AddComponent(type), "speed", 1f);
        }
        Obj("AdMobScript", tag: "Ads").AddComponent<AdMobScript>();
    }

    static void Menu()
    {
        Obj("Menu").AddComponent<Menu>();
        // tracks and trackLength are parallel arrays: Track0 has length 2.4 and Track1 has 5.
        Set(Obj("AudioManager").AddComponent<AudioManager>(), "tracks", new[] { "Track0", "Track1" }, "trackLength", new[] { 2.4f, 5f });
        var music = Obj("MusicVolumeSlider");
        // The Slider is made and given maxValue 100 inline, then handed to the script on the same
        // object.
        Set(music.AddComponent<MusicVolumeSlider>(), "volumeSlider", Set(music.AddComponent<Slider>(), "maxValue", 100f));
        var quality = Obj("GraphicSlider");
        Set(quality.AddComponent<GraphicSlider>(), "qualitySlider", Set(quality.AddComponent<Slider>(), "maxValue", 2f));
        var mirror = Obj("GetSliderValue");
        Set(mirror.AddComponent<Slider>(), "maxValue", 100f);
        mirror.AddComponent<GetSliderValue>();
        var rateUs = Obj("menuRateUsCheck");
        rateUs.AddComponent<menuRateUsCheck>();
        rateUs.AddComponent<rateUsButton>();
        Obj("rateUsMenuCheck").AddComponent<rateUsMenuCheck>();
        var prefab = Obj("AppPrefab");
        prefab.AddComponent<Image>();
        prefab.AddComponent<AppPrefabScript>();
        Engine.Asset(prefab);
        var apps = Obj("AppsPanel");
        var layout = Obj("Layout", apps.transform);
        Obj("Header", layout.transform);
        // configUrl is a file URI to apps/apps.xml under the program's base directory, so the
        // panel reads a local list.
        Set(apps.AddComponent<AppsPanel>(), "appPrefab", prefab, "layoutParent", layout.transform,
            "configUrl", new Uri(Path.Combine(AppContext.BaseDirectory, "apps", "apps.xml")).AbsoluteUri);
        Obj("FeatureAppPanel").AddComponent<FeatureAppPanel>();
        Obj("freeApp").AddComponent<freeApp>();
    }

    static void ManekenChoose()
    {
        var camera = Obj("Camera", z: -10);
        camera.AddComponent<Camera>();
        Set(camera.AddComponent<CameraSlide>(), "SlideSpeed", 5f);
        Obj("Canvas");
        // Three mannequins at z 0, 5 and 10.
        Set(Obj("ManekenChoose").AddComponent<ManekenChoose>(), "Manekens", Enumerable.Range(0, 3).Select(i => Obj("Maneken" + i, z: 5 * i).transform).ToArray());
    }

    static GameObject Seated(GameObject car)
    {
        // The Maneken is a child named Maneken. The same car is returned so the call can be
        // chained.
        Set(car.AddComponent<CarManeken>(), "Maneken", Obj("Maneken", car.transform));
        return car;
    }

    static void Garage()
    {
        // Rows follow CarNames: L06 gets top speed 0.5, acceleration 0.4 and control 0.6; Z130
        // gets 0.3, 0.2 and 0.4.
        var stats = new[] { new[] { 0.5f, 0.4f, 0.6f }, new[] { 0.7f, 0.6f, 0.7f }, new[] { 0.3f, 0.2f, 0.4f } };
        var cars = CarNames.Select((name, i) =>
        {
            var car = Obj(name, tag: "Player");
            Set(car.AddComponent<CarStats>(), "TopSpeedValue", stats[i][0], "AccelValue", stats[i][1], "ControlValue", stats[i][2]);
            car.AddComponent<RCC_CarControllerV3>();
            car.AddComponent<RCC_EnterExitCar>();
            return Seated(car);
        }).ToArray();
        Obj("SP1", z: -5);
        Obj("SP2", z: 5);
        Obj("ManekenLoader").AddComponent<ManekenLoader>();
        Obj("RCC_Camera").AddComponent<RCC_Camera>();
        Obj("WallsController").AddComponent<WallsController>();
        Obj("GarageWall").AddComponent<GarageWallHit>();
        Obj("TPSCanvas");
        Obj("realisticCarCanvas");
        Obj("TPSControls");
        // The race objects live under the inactive CP root, so they stay hidden until the root is
        // activated.
        var race = Obj("CP", null, false);
        Set(Obj("CPController", race.transform).AddComponent<CPController>(), "CheckPoints", Enumerable.Range(0, 3).Select(i =>
        {
            // Checkpoints are inactive children at world z 20, 40 and 60.
            var checkpoint = Obj("CP" + i, race.transform, false, z: 20 * (i + 1));
            checkpoint.AddComponent<checkPointTrigger>();
            return checkpoint.transform;
        }).ToArray());
        Obj("MissionTextBack", race.transform).AddComponent<Animator>();
        var bots = Obj("BotLoader", race.transform);
        Set(bots.AddComponent<BotLoader>(), "cars", CarNames.Select(name =>
        {
            // Bots are inactive children of the BotLoader, one for each car name.
            var bot = Obj(name, bots.transform, false);
            bot.AddComponent<RCC_CarControllerV3>();
            bot.AddComponent<RCC_AICarController>();
            return bot;
        }).ToArray());
        Obj("Arrow", race.transform).AddComponent<ArrowScript>();
        var menu = Obj("MenuManager");
        // The panel starts hidden under MenuManager, and Fill matches it to levelSelectPanel by
        // name.
        LevelSelectPanel(menu.transform, false);
        menu.AddComponent<MenuManager>();
        Set(Obj("GarageController").AddComponent<GarageController>(), "cars", cars);
    }

    static void LevelSelectPanel(Transform parent, bool active)
    {
        var panel = Obj("LevelSelectPanel", parent, active);
        var adPanel = Obj("AdBlockPanel", panel.transform, false);
        Obj("blockAdPanelContent", adPanel.transform);
        adPanel.AddComponent<BlockAdPanel>();
        // Eight level images, level1 to level8.
        Set(Obj("levelSelect", panel.transform).AddComponent<levelSelect>(), "LevelImages", Sprites("level1", "level2", "level3", "level4", "level5", "level6", "level7", "level8"));
    }

    static void Showroom()
    {
        var cars = CarNames.Select(name =>
        {
            // Showroom cars start hidden, each with its own body material, for example "L06 body".
            var car = Obj(name, null, false);
            car.AddComponent<RCC_CarControllerV3>();
            Set(car.AddComponent<CarBodyMaterials>(), "BodyMaterial", new Material { name = name + " body" });
            car.AddComponent<CarManekenLoad>();
            return car;
        }).ToArray();
        Set(Obj("GarageControllerCustom").AddComponent<GarageControllerCustom>(), "cars", cars);
        Obj("RCC_Camera").AddComponent<RCC_Camera>();
        var picker = Obj("ColorPicker");
        // A flat name, slider, name, slider list, so one Set call wires all three fields of the
        // picker.
        var sliders = new[] { "redSlider", "greenSlider", "blueSlider" }.SelectMany(n => new object[] { n, Obj(n, picker.transform).AddComponent<Slider>() }).ToArray();
        Set(picker.AddComponent<ColorPickerBySliders>(), sliders);
        Obj("CarBodyColor").AddComponent<CarBodyColor>();
        Obj("PaintModeButtons").AddComponent<PaintModeButtons>();
        Obj("CustomCamSystem").AddComponent<CustomCamSystem>();
        LevelSelectPanel(null, true);
    }

    /// <summary>The level kit: camera, cars, round-end panel with level select, rate-us panel, HUD buttons.</summary>
    static GameObject[] Level(bool carContainer, Action<GameObject> carParts = null, bool slowMoShown = true)
    {
        Obj("RCCCAMERA").AddComponent<RCC_Camera>();
        Obj("RCC_CustomizerExample").AddComponent<RCC_CustomizerExample>();
        // With carContainer the cars sit under a CarContainer object whose script gets the array;
        // without it they are root objects and are only returned.
        var cars = Cars(carContainer ? Obj("CarContainer").transform : null, carParts);
        // cars[0]'s parent is the CarContainer object made just above.
        if (carContainer) Set(cars[0].transform.parent.gameObject.AddComponent<CarContainer>(), "cars", cars);
        Obj("GameEndPanel").AddComponent<GameEndPanel>();
        var roundEnd = Obj("roundEndPanel", null, false);
        roundEnd.AddComponent<Animator>();
        LevelSelectPanel(roundEnd.transform, true);
        var rateUs = Obj("rateUsPanel", null, false);
        rateUs.AddComponent<RateUsLevelEndCheck>();
        rateUs.AddComponent<rateUsCheck>();
        Obj("rateUsButton", rateUs.transform).AddComponent<rateUsButton>();
        Obj("PauseButton").AddComponent<PauseButton>();
        // Kept in slowMo for controllers with a SlowMoButton field; slowMoShown false starts it
        // hidden.
        slowMo = Obj("SlowMoOnOff", null, slowMoShown);
        slowMo.AddComponent<SlowMoOnOff>();
        Obj("RestartButton").AddComponent<RestartButton>();
        Obj("ViydiPlz").AddComponent<ViydiPlz>();
        // The dashboard starts hidden; Desert and City show it after Level returns.
        dashboard = Obj("dashboard", null, false);
        var gauge = Obj("NoSFill", dashboard.transform);
        gauge.AddComponent<RCC_DashboardInputs>();
        gauge.AddComponent<NoSFill>();
        var controls = Obj("ControlButtons");
        controls.AddComponent<RCC_MobileButtons>();
        controls.AddComponent<ControlButtons>();
        return cars;
    }

    static GameObject[] Cars(Transform parent, Action<GameObject> parts = null) => CarNames.Select(name =>
    {
        // Every level car starts inactive and tagged Player.
        var car = Obj(name, parent, false, "Player");
        car.AddComponent<RCC_CarControllerV3>();
        car.AddComponent<CarManekenLoad>();
        // parts, when given, runs on the seated car and adds that level's scripts.
        parts?.Invoke(Seated(car));
        return car;
    }).ToArray();

    /// <summary>The ejected driver: an inactive dummy in the car, with its hips body.</summary>
    static Character Dummy(GameObject car, bool fallDetection)
    {
        // The dummy is an inactive child named Dummy; FallDetection is added only when asked.
        var dummy = Obj("Dummy", car.transform, false);
        if (fallDetection) dummy.AddComponent<FallDetection>();
        return dummy.AddComponent<Character>();
    }

    static void Follower() => Obj("CameraFollow", null, false).AddComponent<CameraFollow>();

    static void Slide()
    {
        // The camera starts at z -20 and slides toward CamSlideEnd at z 50.
        Set(Obj("CamSlide", z: -20).AddComponent<CamSlide>(), "endPos", Obj("CamSlideEnd", z: 50).transform, "SlideSpeed", 10f);
    }

    static void DistanceSlider() => Set(Obj("DistanceSlider", null, false).AddComponent<DistanceSlider>(), "FinishPos", 100f);

    static void WallCrash()
    {
        // Each car gets an impactBehaviour whose ejectedDriver is its own dummy, with fall
        // detection.
        Level(true, car => Set(car.AddComponent<impactBehaviour>(), "ejectedDriver", Dummy(car, true)));
        Follower();
        Obj("CrashTestGameController", tag: "GameController").AddComponent<CrashTestGameController>();
        Obj("CrashTestUIController").AddComponent<CrashTestUIController>();
        Slide();
        Obj("CountdownLamps").AddComponent<CountdownLamps>();
        // The speed trigger at z 40 comes before the wall at z 60.
        Obj("SpeedTrigger", z: 40).AddComponent<SpeedTracker>();
        Obj("Wall", tag: "wall", z: 60);
        Obj("Finish", tag: "Finish");
    }

    static void ManyWalls()
    {
        var cars = Level(false, slowMoShown: false);
        // Touch reparents broken walls under this object, so it must exist before any hit.
        Obj("FractureRoot");
        // Thirteen breakable walls, three apart, from Wall1 at z 103 to Wall13 at z 139; walls[12]
        // is the last.
        var walls = Enumerable.Range(1, 13).Select(i => Host.Breakable(Obj("Wall" + i, z: 100 + 3 * i))).ToArray();
        foreach (var wall in walls) wall.AddComponent<wallCounter>();
        // The end camera starts 5 before the last wall, at z 134, and slides toward it.
        Set(Obj("GameEndCam", null, false, z: walls[12].transform.position.z - 5).AddComponent<CameraSlide>(), "endPos", walls[12].transform, "SlideSpeed", 5f);
        Obj("PreWall", z: 95).AddComponent<preWalltrigger>();
        DistanceSlider();
        Set(Obj("ManyWallsCTGameController").AddComponent<ManyWallsCTGameController>(),
            "cars", cars, "lastWall", walls[12].transform, "TotalWallsCount", 13, "SlowMoButton", slowMo);
    }

    static void GlassWall()
    {
        Level(true);
        Follower();
        Slide();
        Obj("MissionBack");
        Obj("glassWallGameController").AddComponent<glassWallGameController>();
        Obj("Ramp", z: 50).AddComponent<trampolinetrigger>();
        Obj("FractureRoot").AddComponent<FracturesClear>();
        for (int i = 1; i <= 3; i++)
        {
            // Glass panes at z 90, 100 and 110, each with two hidden pieces that a hit shows.
            var glass = Host.Breakable(Obj("Glass" + i, z: 80 + 10 * i));
            glass.AddComponent<glassesCounter>();
            Obj("Piece1", glass.transform, false).AddComponent<FracturedPieces>();
            Obj("Piece2", glass.transform, false).AddComponent<SelfDestructionByTimer>();
        }
    }

    static void HeadOnCar()
    {
        Level(true, slowMoShown: false);
        var endCamera = Obj("endCam", null, false);
        Set(endCamera.AddComponent<CameraSlide>(), "SlideSpeed", 5f);
        endCamera.AddComponent<CameraFollow>();
        DistanceSlider();
        var bots = Obj("BotCarContainer");
        Set(bots.AddComponent<BotCarContainer>(), "cars", CarNames.Select(name =>
        {
            // Bots wait inactive at z 100, turned 180 degrees to face the player, with their AI
            // off.
            var bot = Obj(name, bots.transform, false, z: 100);
            bot.transform.rotation = Quaternion.Euler(0, 180, 0);
            bot.AddComponent<RCC_CarControllerV3>();
            bot.AddComponent<RCC_AICarController>().enabled = false;
            return bot;
        }).ToArray());
        Set(Obj("HeadOnCarCrashTestGameController").AddComponent<HeadOnCarCrashTestGameController>(), "SlowMoButton", slowMo);
    }

    static void Ramp()
    {
        Level(true);
        Follower();
        Slide();
        Obj("MissionBack");
        Obj("RampCrashTestGameController").AddComponent<RampCrashTestGameController>();
        Obj("RampTrigger", z: 30).AddComponent<rampTrigger>();
        Set(Obj("TopCamStart", z: 40).AddComponent<topCamTrigger>(), "triggerType", topCamTrigger.StartEnd.start);
        Set(Obj("TopCamEnd", z: 70).AddComponent<topCamTrigger>(), "triggerType", topCamTrigger.StartEnd.end);
        Obj("ImpactTrigger", z: 80).AddComponent<ImpactTrigger>();
    }

    static void Impact<T>() where T : MonoBehaviour
    {
        Level(true);
        Obj("MissionBack");
        Obj(typeof(T).Name).AddComponent<T>();
        Obj("ImpactTrigger", z: 80).AddComponent<ImpactTrigger>();
    }

    static void HeadOnWall()
    {
        // Like WallCrash, but the script is ejectManeken and the dummy has no fall detection.
        Level(true, car => Set(car.AddComponent<ejectManeken>(), "ejectedDriver", Dummy(car, false)));
        Follower();
        Slide();
        Obj("MissionBack");
        Obj("HeadOnWallCrashTestGameController").AddComponent<HeadOnWallCrashTestGameController>();
        Obj("PreImpact", z: 50).AddComponent<HeadOnWallPreImpactTrigger>();
        Obj("Wall", tag: "wall", z: 60);
        var fractures = Obj("FractureRoot");
        fractures.AddComponent<FracturesClear>();
        // BrokenPiece starts under FractureRoot.
        Obj("BrokenPiece", fractures.transform);
    }

    static void Desert()
    {
        var cars = Level(false);
        Obj("FractureRoot").AddComponent<FracturesClear>();
        // This level shows the dashboard that Level made hidden.
        dashboard.SetActive(true);
        Obj("missionText");
        for (int i = 1; i <= 3; i++)
        {
            // Props at z 20, 40 and 60, each with its trigger 10 further on, at z 30, 50 and 70.
            Host.Breakable(Obj("Prop" + i, z: 20 * i)).AddComponent<DesertProps>();
            Obj("PropTrigger" + i, z: 20 * i + 10).AddComponent<DesertPropsTrigger>();
        }
        Set(Obj("DesertGameCntrl").AddComponent<DesertGameCntrl>(), "cars", cars, "TotalObjCount", 6);
    }

    static void City()
    {
        Level(true);
        Obj("mission");
        dashboard.SetActive(true);
        Set(Obj("CityGameController").AddComponent<CityGameController>(), "CP", Enumerable.Range(0, 3).Select(i =>
        {
            // Checkpoints are inactive roots at z 100, 200 and 300, passed as GameObjects rather
            // than transforms.
            var checkpoint = Obj("CP" + i, null, false, z: 100 * (i + 1));
            checkpoint.AddComponent<CityCP>();
            return checkpoint;
        }).ToArray());
        // Countdown sprites named 1, 2 and 3.
        Set(Obj("CountdownTimer").AddComponent<CountdownTimer>(), "numerical", Sprites("1", "2", "3"));
        var finish = Obj("finishCarContainer");
        // Finish cars are bare, inactive children with no scripts.
        Set(finish.AddComponent<finishCarContainer>(), "cars", CarNames.Select(name => Obj(name, finish.transform, false)).ToArray());
    }
}
