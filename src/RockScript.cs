using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A click on one of MainScene's rocks opens the rock minigame; a click on a rock the minigame
/// spawned picks that rock.
/// </summary>
public class RockScript : MonoBehaviour
{
  [SerializeField]
  private GameObject rockMinigame; // rock minigame container prefab, set only on MainScene's rocks
  GameManager gm;
  private void Start() {
    gm = GameObject.Find("GameManager").GetComponent<GameManager>();
  }

  private void OnMouseDown() {
    if(rockMinigame == null) { // a rock the minigame spawned, a child of its container
      transform.parent.GetComponent<RockMinigameScript>().randomRocks--; // one rock less to pick
      Destroy(this.gameObject);
    } else if(!gm.isPaused) {
      // Locks the game as the pause does; RockMinigameScript undoes it when every rock is picked.
      foreach (GameObject rock in gm.rocks)
      {
        rock.layer = 6;
      }
      gm.changeScreenDownButton.transform.GetComponent<Button>().interactable = false;
      gm.changeScreenUpButton.transform.GetComponent<Button>().interactable = false;
      gm.foodWaterButton.transform.GetComponent<Button>().interactable = false;
      Instantiate(rockMinigame, new Vector3(0, -5.03f, -1), Quaternion.identity); // on the bottom screen, in front of the rocks
    }
  }
}
