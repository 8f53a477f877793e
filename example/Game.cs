/*
 * Builds the game's scenes in code and turns text commands into frames. Start registers a builder
 * for each scene name in Player.scenes and loads the Main Menu, so it must run before any Do. Each
 * Do call then sets Input for one frame and runs Player.Frame: the key and mouse button last only
 * that frame, while the mouse position stays until the next mouse command. Builders create objects
 * with Obj, wire buttons to a component method by name, and fill fields by reflection with Set.
 * Prefabs are built like scene objects and then taken out of the scene with Player.Prefab.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the editor's Play for the scripts in src/: builds each scene's objects and prefabs as the
/// scene files hold them, with fields set as the Inspector does, and runs a frame for each command.
/// </summary>
public static class Game
{
  /// <summary>
  /// A wait command replaces it with its own seconds, so wait 60 is a single frame of 60 seconds,
  /// not 3000 frames of 0.02.
  /// </summary>
  public const float FrameTime = 0.02f; // seconds in a frame, but for wait

  public static void Start() {
    Player.scenes["Main Menu"] = () => {
      Menu(("Play", "ToGame"), ("Instructions", "ToInstructions"), ("Credits", "ToCredits"), ("Exit", "ExitGame"));
      Obj("Music").AddComponent<AudioSource>().gameObject.AddComponent<MusicControl>();
    };
    Player.scenes["Instructions"] = () => Menu(("Play", "ToGame"), ("Back", "MainMenu"));
    Player.scenes["Credits"] = () => Menu(("Back", "MainMenu"));
    Player.scenes["MainScene"] = MainScene;
    Player.Play("Main Menu");
  }

  // One command: key K, mouse X Y, down, up, press NAME, wait SECONDS; show prints the scene.
  public static void Do(string line) {
    // Splits only at the first space, so press Main Menu keeps Main Menu as one argument; a bare
    // word such as down gets an empty argument.
    var w = line.Trim().Split(' ', 2);
    var arg = w.Length > 1 ? w[1] : "";
    if (w[0] == "show") {
      Show();
      return;
    }
    if (w[0] == "mouse") {
      // Screen pixels as the camera's ScreenToWorldPoint reads them: mouse 800 500 is the centre
      // of the 1600 by 1000 screen.
      var xy = arg.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
      Input.mousePosition = new Vector3(xy[0], xy[1], 0);
    }
    // Reset on every command, so a key or a click lasts one frame; down followed by up gives a
    // press and then its release.
    Input.key = w[0] == "key" ? arg : null;
    Input.mouse = w[0] == "down" ? 1 : w[0] == "up" ? -1 : 0;
    // press NAME makes this frame click the active button of that name.
    Player.Frame(w[0] == "wait" ? float.Parse(arg, CultureInfo.InvariantCulture) : FrameTime, w[0] == "press" ? arg : null);
  }

  static void Menu(params (string button, string method)[] buttons) {
    Camera(0);
    var changer = Obj("SceneChanger").AddComponent<SceneChanger>();
    foreach (var (button, method) in buttons) Button(button, changer, method);
  }

  static void MainScene() {
    Camera(4.97f); // on the top screen; the bottom one is 10 below
    var manager = Obj("GameManager");
    var gm = manager.AddComponent<GameManager>();

    var menu = Obj("Pause Menu");
    var pause = menu.AddComponent<PauseMenuScript>();
    Button("Resume", pause, "Resume", menu);
    Button("Main Menu", pause, "MainMenu", menu);
    Button("Gun Mode", pause, "GunMode", menu);
    // The buttons are made children first because Prefab takes the whole hierarchy out, and
    // Instantiate copies the children along with the menu.
    Player.Prefab(menu);
    Set(manager.AddComponent<PauseScript>(), "pauseMenu", menu);

    var can = Obj("Water Can");
    can.AddComponent<WaterCanScript>();
    var body = Obj("Can", 0, 0, can);
    body.AddComponent<Animator>();
    Obj("Water", 0.5f, -0.5f, body);
    Obj("Collider", 0, -1, can).AddComponent<BoxCollider2D>();
    Player.Prefab(can);

    var canvas = Obj("Canvas");
    // Sized to the camera's pixels, so the canvas reports 1600 by 1000.
    Set(canvas.AddComponent<RectTransform>(), "rect", new Rect { width = UnityEngine.Camera.pixelWidth, height = UnityEngine.Camera.pixelHeight });
    Set(canvas.AddComponent<CanvasSizeLogger>(), "CanvasUIElement", canvas.AddComponent<Canvas>());
    var bar = Obj("Thirst Bar", 0, 0, canvas);
    // Set returns the component it filled, so the Slider is created at 100 and handed to
    // HealthBar's private slider field in one expression.
    Set(bar.AddComponent<HealthBar>(), "slider", Set(bar.AddComponent<Slider>(), "value", 100f));

    var treebo = Obj("Treebo", 0, 3);
    treebo.AddComponent<BoxCollider2D>().size = new Vector3(2, 2, 0);
    // Physics.Raycast sees only BoxCollider, so this gives Treebo a 1-unit box around y 3; a click
    // at screen y 300 maps to 4.97 + (300 - 500) * 0.01 = 2.97, inside it.
    treebo.AddComponent<BoxCollider>();
    var switcher = treebo.AddComponent<SwitchTreeboScript>();
    // The three stages share one spot and all start hidden.
    var stages = new[] { Obj("Sapling", 0, 3, treebo, false), Obj("Alive", 0, 3, treebo, false), Obj("Thriving", 0, 3, treebo, false) };
    stages[0].AddComponent<Animator>();
    stages[0].AddComponent<SaplingScript>();
    var roots = Obj("Roots", 0, -3);
    // Waves go down one unit each, y -3 to -6; only wave 0 starts active.
    var waves = Enumerable.Range(0, 4).Select(i => Obj("Root Wave " + i, 0, -3 - i, roots, i == 0)).ToArray();
    Set(roots.AddComponent<RootScript>(), "spawnPoints", waves.ToList());
    var rock = Obj("Rock");
    rock.AddComponent<BoxCollider2D>();
    rock.AddComponent<RockScript>();
    var box = Obj("Rock Minigame Container");
    // A 3 by 3 grid: i % 3 * 2 - 2 gives x -2, 0 or 2 and i / 3 * 1.5 - 1.5 gives y -1.5, 0 or
    // 1.5, so area 5 is at (2, 0).
    var areas = Enumerable.Range(0, 9).Select(i => Obj("Spawn Area " + i, i % 3 * 2 - 2, i / 3 * 1.5f - 1.5f, box)).ToArray();
    Set(box.AddComponent<RockMinigameScript>(), "rock", rock, "spawnAreas", areas);
    Player.Prefab(rock);
    Player.Prefab(box);
    // Rocks 1 to 3 sit at x -4, 0 and 4 on the bottom screen, y -8.
    var rocks = Enumerable.Range(1, 3).Select(i => Obj("Rock " + i, 4 * i - 8, -8)).ToArray();
    foreach (var r in rocks) Set(r.AddComponent<RockScript>(), "rockMinigame", box).gameObject.AddComponent<BoxCollider2D>();

    var wires = Obj("Wire Game", 5, 6).AddComponent<WireGameScript>();
    // The name decides the spot: wires go to x 4 and spawns to x 6, and the last digit sets y, so
    // wire2 gets 8 - '2' + '0' = 6 and spawn3 gets 5.
    foreach (var n in new[] { "wire1", "wire2", "wire3", "spawn1", "spawn2", "spawn3" }) Set(wires, n, Obj(n, n[0] == 'w' ? 4 : 6, 8 - n[^1] + '0', wires.gameObject));
    Obj("Test").AddComponent<test>();

    foreach (var step in new[] { "PotToSap", "SapToAlive", "AliveToThrive" }) Button(step, switcher, step, canvas);
    // Screen Up starts hidden because the camera starts on the top screen.
    Set(gm, "rocks", rocks, "treeboStages", stages, "rootWaves", waves, "waterCan", can,
      "changeScreenDownButton", Button("Screen Down", gm, "ChangeScreenDown", canvas),
      "changeScreenUpButton", Button("Screen Up", gm, "ChangeScreenUp", canvas, false),
      "foodWaterButton", Button("Food Water", gm, "FoodWater", canvas),
      "giveWater", Obj("Give Water").AddComponent<AudioSource>(), "thirstBar", bar.GetComponent<HealthBar>());
  }

  /// <summary>
  /// z -10 puts the camera in front of the scene, which lies at z 0.
  /// </summary>
  static void Camera(float y) => Obj("Main Camera", 0, y).AddComponent<Camera>().transform.localPosition = new Vector3(0, y, -10);

  static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true) {
    var g = new GameObject(name);
    // The parent is set before the position, so x and y stay world coordinates and are turned into
    // a local offset from the parent.
    g.transform.SetParent(parent?.transform);
    g.transform.position = new Vector3(x, y, 0);
    g.SetActive(active);
    return g;
  }

  static GameObject Button(string name, Component target, string method, GameObject parent = null, bool active = true) {
    var b = Obj(name, 0, 0, parent, active).AddComponent<Button>();
    b.target = target;
    b.onClick = method;
    return b.gameObject;
  }

  // Sets fields by name, as the Inspector does, private serialized ones too.
  static T Set<T>(T c, params object[] fields) {
    // Fields come in name, value pairs and are looked up on T, the static type, so T must be the
    // script's own class for its private fields to be found.
    for (int i = 0; i < fields.Length; i += 2)
      typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
    return c;
  }

  static void Show() {
    Console.WriteLine($"scene {Player.scene}, timeScale {Time.timeScale}, cursor visible {Cursor.visible} {Cursor.lockState}");
    // Only active objects are listed; Skip(1) drops the Transform, and only public fields are
    // printed.
    foreach (var g in Player.objects.Where(g => g.activeInHierarchy))
      Console.WriteLine($"  {g.name} {g.transform.position} layer {g.layer}" + string.Concat(g.GetComponents<Component>().Skip(1).Select(c =>
        $"; {c.GetType().Name} " + string.Join(" ", c.GetType().GetFields().Select(f => f.Name + "=" + Text(f.GetValue(c)))))));
  }

  /// <summary>
  /// Objects print as their names, lists and arrays of them as bracketed names, and floats with at
  /// most two decimals, so 4.97 stays 4.97 and 100 prints as 100.
  /// </summary>
  static string Text(object v) => v switch {
    GameObject g => g.name,
    Component c => c.name,
    IEnumerable<UnityEngine.Object> a => "[" + string.Join(", ", a.Select(Text)) + "]",
    float f => f.ToString("0.##", CultureInfo.InvariantCulture),
    _ => v?.ToString()
  };
}
