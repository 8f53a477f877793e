using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Closes the pause opened by PauseScript and undoes each of its steps, so any state PauseScript
/// changes has to be restored here too.
/// </summary>
public class PauseMenuScript : MonoBehaviour
{
  GameManager gm;
  private void Start() {
    gm = GameObject.Find("GameManager").GetComponent<GameManager>();
  }

  public void Resume() {
    gm.isPaused = false;
    Time.timeScale = 1f; //time is running again
    foreach (GameObject rock in gm.rocks)
    {
      rock.layer = 0; //back to ground layer
    }
    gm.changeScreenDownButton.transform.GetComponent<Button>().interactable = true;
    gm.changeScreenUpButton.transform.GetComponent<Button>().interactable = true;
    gm.foodWaterButton.transform.GetComponent<Button>().interactable = true;
    // Destroying the menu last lets P open a new one, since PauseScript only checks isPaused.
    Destroy(this.gameObject);
  }

  public void MainMenu() { //when we press main menu button in eitther the start or pause
    // timeScale persists across scene loads, so leaving while paused would otherwise start the
    // next scene frozen.
    Time.timeScale = 1f;
    SceneManager.LoadScene("Main Menu");
  }

 public void GunMode() { // toggles the cursor mode
    gm.gunMode = !gm.gunMode;
 }
 
}
