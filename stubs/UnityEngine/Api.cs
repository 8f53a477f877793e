// A stand-in for the Unity engine: values, input, time, camera, physics, sound, UI and scenes.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
  [AttributeUsage(AttributeTargets.Field)]
  public class SerializeField : Attribute { }

  public struct Vector3
  {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
  }

  public struct Quaternion
  {
    public static Quaternion identity => default;
  }

  public struct Rect
  {
    public float width, height;
  }

  public struct Ray
  {
    public Vector3 origin, direction;
  }

  public struct RaycastHit
  {
    public Transform transform;
  }

  public static class Time
  {
    public static float timeScale = 1, deltaTime;
  }

  public enum KeyCode { P, Escape }

  public static class Input
  {
    // Set by the start for one frame: the key pressed and let go, and 1 for a left press, -1 for its release.
    public static string key;
    public static int mouse;
    public static Vector3 mousePosition;
    public static bool GetKeyUp(KeyCode k) => key == k.ToString().ToLower();
    public static bool GetKeyDown(string k) => key == k;
    public static bool GetMouseButtonDown(int button) => button == 0 && mouse == 1;
    public static bool GetMouseButtonUp(int button) => button == 0 && mouse == -1;
  }

  public static class Random
  {
    static readonly System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
  }

  public static class Debug
  {
    public static void Log(object message) => Console.WriteLine("log: " + message);
    public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
  }

  public static class Application
  {
    /// <summary>
    /// Unity's Quit ends a built player and is ignored in the editor; here it prints quit and sets
    /// Player.quit, which ends the example's command loop.
    /// </summary>
    public static void Quit() {
      Console.WriteLine("quit");
      Player.quit = true;
    }
  }

  public enum CursorLockMode { None, Locked, Confined }

  public static class Cursor
  {
    public static bool visible = true;
    public static CursorLockMode lockState;
  }

  // An orthographic camera on a screen of pixelWidth by pixelHeight, 2 * orthographicSize units high.
  public class Camera : Component
  {
    public const float pixelWidth = 1600, pixelHeight = 1000;
    public float orthographicSize = 5;
    /// <summary>
    /// Unity's main is the first enabled camera tagged MainCamera; here it is the first camera on
    /// any active object, with no tag check, and null where there is none.
    /// </summary>
    public static Camera main => Player.Active<Camera>().FirstOrDefault();

    public Vector3 ScreenToWorldPoint(Vector3 p) {
      var c = transform.position;
      float k = orthographicSize * 2 / pixelHeight;
      return new Vector3(c.x + (p.x - pixelWidth / 2) * k, c.y + (p.y - pixelHeight / 2) * k, c.z + p.z);
    }

    public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = ScreenToWorldPoint(p), direction = new Vector3(0, 0, 1) };
  }

  // Boxes in the xy plane, centred on their object, axis-aligned.
  public class BoxCollider : Component
  {
    public Vector3 size = new(1, 1, 1);
  }

  public class Collider2D : Component
  {
    public Vector3 size = new(1, 1, 0);
  }

  public class BoxCollider2D : Collider2D { }

  public static class Physics
  {
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) {
      var box = Player.Active<BoxCollider>()
        .Where(b => Player.Inside(b, b.size, origin) && (b.transform.position.z - origin.z) * direction.z >= 0)
        .OrderBy(b => Math.Abs(b.transform.position.z - origin.z)).FirstOrDefault();
      hit = new RaycastHit { transform = box?.transform };
      return box != null;
    }
  }

  public class Animator : Component
  {
    public void SetTrigger(string name) => Console.WriteLine($"{this.name} animator: trigger {name}");
    public void SetBool(string name, bool value) => Console.WriteLine($"{this.name} animator: {name} = {value}");
  }

  public class AudioSource : Component
  {
    public void Play() => Console.WriteLine(name + " sound: play");
    public void Stop() => Console.WriteLine(name + " sound: stop");
    public void Pause() => Console.WriteLine(name + " sound: pause");
  }

  public class Canvas : Component { }

  public class RectTransform : Component
  {
    public Rect rect;
  }
}

namespace UnityEngine.UI
{
  // What a click calls: the method named onClick on target, as the scene wires it.
  public class Button : Component
  {
    public bool interactable = true;
    public Component target;
    public string onClick;
  }

  public class Slider : Component
  {
    public float value;
  }
}

namespace UnityEngine.SceneManagement
{
  public static class SceneManager
  {
    // The named scene replaces the current one at the end of the frame.
    public static void LoadScene(string name) => Player.next = name;
  }
}

namespace TMPro
{
  public class TextMeshProUGUI : UnityEngine.Component { }
}
