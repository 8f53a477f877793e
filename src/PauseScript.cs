using UnityEngine;
using UnityEngine.UI;

public class PauseScript : MonoBehaviour
{
    [SerializeField]
    private GameObject pauseMenu; // pause menu prefab will go here
    GameManager gm; // reference to game manager script to see if game is paused or not
    private void Start() {
      gm = GetComponent<GameManager>(); // get the reference to the game manager class
    }

    // Update is called once per frame
    void Update()
    {
      // isPaused blocks a second P press from spawning a second menu while one is open.
      if((Input.GetKeyUp(KeyCode.P) && !gm.isPaused)) { //new paused screen is not currently active
        gm.isPaused = true;
        // Zero timeScale stops deltaTime-driven work such as thirst changes but not Update itself,
        // so input still arrives.
        Time.timeScale = 0f; //shows time has stopped
        // The up-button being active is used as the sign of which screen the camera shows, and the
        // menu is placed on that screen.
        if(gm.changeScreenUpButton.activeInHierarchy) { // we cant see our pause menu bc the main menu is to small. so we have to see where main menu is then place the pause menu so we can see it
          Instantiate(pauseMenu, new Vector3(0.08097153f, -5.03163f, -0.0355117f), Quaternion.identity); // this puts it on top
          //switch the layers of rocks so we see them (bc the pause menu at the top covers them)
        } else if(!gm.changeScreenUpButton.activeInHierarchy) {
          Instantiate(pauseMenu, new Vector3(0.08097153f, 4.96837f, -0.0355117f), Quaternion.identity); // this puts it on the bottom
          //switch the layers of rocks so we see them (bc the pause menu at the top covers them)
        }

        // Layer 6 must draw above the menu or the rocks vanish behind it; Resume and the rock
        // minigame set them back to 0.
        foreach (GameObject rock in gm.rocks)
        {
          rock.layer = 6; //put rock on pause menu layer
        }
        // Disabling these stops screen switching and feeding while paused; every exit path must
        // re-enable all three.
        gm.changeScreenDownButton.transform.GetComponent<Button>().interactable = false;
        gm.changeScreenUpButton.transform.GetComponent<Button>().interactable = false;
        gm.foodWaterButton.transform.GetComponent<Button>().interactable = false;
      }
    }
}
