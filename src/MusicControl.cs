using UnityEngine;

/// <summary>
/// The menus' music. One is kept across scene loads, so SceneChanger finds it through instance
/// from any menu.
/// </summary>
public class MusicControl : MonoBehaviour
{
  public static MusicControl instance;

  void Awake()
  {
    if(instance != null) { // the music from an earlier menu is still playing
      Destroy(this.gameObject);
      return;
    }
    instance = this;
    DontDestroyOnLoad(this.gameObject);
  }
}
