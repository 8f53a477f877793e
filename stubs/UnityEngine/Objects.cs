// A stand-in for the Unity engine: objects, components, transforms and the frame loop (Player).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public class Object
  {
    internal bool gone;
    // As in Unity, a destroyed object compares equal to null.
    static object Live(Object o) => o is null || o.gone ? null : o;
    public static bool operator ==(Object a, Object b) => ReferenceEquals(Live(a), Live(b));
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object o) => base.Equals(o);
    public override int GetHashCode() => base.GetHashCode();

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null) {
      var map = new Dictionary<Object, Object>();
      var copy = Copy(original, parent, map);
      copy.name += "(Clone)";
      copy.transform.position = position;
      copy.transform.eulerAngles = default;
      // References inside the copy point at the copy's own parts.
      foreach (var c in map.Values.OfType<Component>())
        for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
          foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            if (f.GetValue(c) is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
            else if (f.GetValue(c) is Object[] a) {
              a = (Object[])a.Clone();
              for (int i = 0; i < a.Length; i++) if (a[i] is not null && map.TryGetValue(a[i], out var m)) a[i] = m;
              f.SetValue(c, a);
            }
      return copy;
    }

    static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map) {
      var g = new GameObject(o.name) { layer = o.layer, activeSelf = o.activeSelf };
      g.transform.SetParent(parent);
      g.transform.localPosition = o.transform.localPosition;
      g.transform.angle = o.transform.angle;
      map[o] = g;
      map[o.transform] = g.transform;
      foreach (var c in o.comps.Skip(1)) {
        // MemberwiseClone copies every field, unserialized private ones included, and leaves lists
        // shared with the original; Unity's Instantiate copies serialized fields and gives the
        // copy its own lists. Only Object and Object[] fields are repointed below.
        var k = (Component)c.Clone();
        k.gameObject = g;
        g.comps.Add(k);
        map[c] = k;
      }
      foreach (var t in o.transform.children) Copy(t.gameObject, g.transform, map);
      return g;
    }

    // Takes effect at the end of the frame.
    public static void Destroy(Object o) => Player.doomed.Add((GameObject)o);
    public static void DontDestroyOnLoad(Object o) => Player.kept.Add((GameObject)o);
    internal object Clone() => MemberwiseClone();
  }

  public class GameObject : Object
  {
    public string name;
    public int layer;
    public bool activeSelf { get; internal set; } = true;
    internal readonly List<Component> comps = new();
    public Transform transform => (Transform)comps[0];

    public GameObject(string name) {
      this.name = name;
      AddComponent<Transform>();
      Player.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() {
      var c = new T { gameObject = this };
      comps.Add(c);
      return c;
    }

    public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
    public void SetActive(bool value) => activeSelf = value;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public static GameObject Find(string name) => Player.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    public override string ToString() => name + " (UnityEngine.GameObject)";
  }

  public class Component : Object
  {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
  }

  public class MonoBehaviour : Component { }

  public class Transform : Component
  {
    public Vector3 localPosition;
    internal float angle; // z rotation relative to the parent, in degrees
    public Transform parent { get; private set; }
    internal readonly List<Transform> children = new();

    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform p) {
      parent?.children.Remove(this);
      parent = p;
      p?.children.Add(this);
    }

    public Vector3 position {
      get => parent == null ? localPosition : parent.position + Turn(localPosition, parent.eulerAngles.z);
      set => localPosition = parent == null ? value : Turn(value - parent.position, -parent.eulerAngles.z);
    }

    public Vector3 eulerAngles {
      get => new Vector3(0, 0, (((parent == null ? 0 : parent.eulerAngles.z) + angle) % 360 + 360) % 360);
      set => angle = value.z - (parent == null ? 0 : parent.eulerAngles.z);
    }

    /// <summary>
    /// Unity's Rotate turns about x and y as well; here x and y are ignored.
    /// </summary>
    public void Rotate(float x, float y, float z) => angle += z;

    static Vector3 Turn(Vector3 v, float degrees) {
      float r = degrees * MathF.PI / 180, c = MathF.Cos(r), s = MathF.Sin(r);
      return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
    }
  }

  // The player loop that the start drives: scenes, frames and the messages Unity sends.
  public static class Player
  {
    public static readonly Dictionary<string, Action> scenes = new(); // builds each scene's objects
    public static readonly List<GameObject> objects = new(); // every object in the scene, children too
    public static string scene;
    public static bool quit;
    internal static string next;
    internal static readonly List<GameObject> doomed = new(), kept = new();
    static readonly HashSet<MonoBehaviour> awake = new();
    static List<(Collider2D, Collider2D)> touching = new();

    // Starts anew from the first scene, as Play in the editor does.
    public static void Play(string first) {
      kept.Clear();
      doomed.AddRange(objects);
      Time.timeScale = 1;
      Cursor.visible = true;
      Cursor.lockState = CursorLockMode.None;
      quit = false;
      next = first;
      EndFrame();
    }

    // Takes a prefab out of the scene: it stays there only as the original of its copies.
    public static void Prefab(GameObject g) {
      objects.Remove(g);
      foreach (var t in g.transform.children) Prefab(t.gameObject);
    }

    public static List<T> Active<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<T>()).ToList();

    public static void Frame(float seconds, string press = null) {
      // Unity caps deltaTime at maximumDeltaTime, a third of a second by default; here a wait of
      // 60 gives a deltaTime of 60.
      Time.deltaTime = seconds * Time.timeScale;
      // Unity calls Awake as soon as an object is created or instantiated active; here Awake and
      // Start both wait for the start of the next frame.
      var fresh = Active<MonoBehaviour>().Where(awake.Add).ToList();
      fresh.ForEach(b => Send(b, "Awake"));
      fresh.ForEach(b => Send(b, "Start"));

      var cols = Active<Collider2D>();
      var now = cols.SelectMany(a => cols.Where(b => a != b && Inside(a, a.size + b.size, b.transform.position)).Select(b => (a, b))).ToList();
      foreach (var (a, b) in now.Except(touching)) Tell(a, "OnTriggerEnter2D", b);
      foreach (var (a, b) in touching.Except(now).Where(p => p.Item1 != null)) Tell(a, "OnTriggerExit2D", b);
      touching = now;

      if (Input.mouse == 1) {
        var m = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        var hit = cols.OrderBy(c => c.transform.position.z).FirstOrDefault(c => Inside(c, c.size, m));
        hit?.gameObject.comps.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, "OnMouseDown"));
      }
      var button = GameObject.Find(press ?? "")?.GetComponent<UI.Button>();
      if (button != null && button.interactable) button.target.GetType().GetMethod(button.onClick).Invoke(button.target, null);

      Active<MonoBehaviour>().Where(awake.Contains).ToList().ForEach(b => Send(b, "Update"));
      EndFrame();
    }

    static void EndFrame() {
      foreach (var g in doomed.ToList()) Remove(g);
      doomed.Clear();
      if (next == null) return;
      foreach (var g in objects.Where(g => g.transform.parent == null && !kept.Contains(g)).ToList()) Remove(g);
      scene = next;
      next = null;
      Console.WriteLine("scene loaded: " + scene);
      scenes[scene]();
    }

    static void Remove(GameObject g) {
      if (g.gone) return;
      foreach (var t in g.transform.children.ToList()) Remove(t.gameObject);
      g.transform.SetParent(null);
      objects.Remove(g);
      g.gone = true;
      foreach (var c in g.comps) {
        c.gone = true;
        if (c is MonoBehaviour b && awake.Remove(b)) Send(b, "OnDestroy");
      }
    }

    // Calls a message method, private as the scripts write them, where the behaviour has one.
    static void Send(MonoBehaviour b, string message, object arg = null) {
      var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
    }

    // Trigger messages go to the behaviours on the collider's object and its parents.
    static void Tell(Collider2D c, string message, Collider2D other) {
      for (var t = c.transform; t != null; t = t.parent)
        foreach (var b in t.gameObject.comps.OfType<MonoBehaviour>()) Send(b, message, other);
    }

    internal static bool Inside(Component c, Vector3 size, Vector3 p) {
      var q = c.transform.position;
      return Math.Abs(p.x - q.x) * 2 <= size.x && Math.Abs(p.y - q.y) * 2 <= size.y;
    }
  }
}
