using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{

  public void ToGame() { //from start menu or instructions to game
    SceneManager.LoadScene("MainScene");
    // MusicControl.instance must exist here or this throws; music is paused right after the scene
    // load is requested.
    MusicControl.instance.GetComponent<AudioSource>().Pause();
  }

  public void ToInstructions() { //from start menu to instructions
    SceneManager.LoadScene("Instructions");
  }

  public void ExitGame() { //when play clicks exit in start menu
    Debug.Log("exited game");
    // Quit does nothing in the editor, so the log is the only sign the button worked there.
    Application.Quit();
  }

  public void MainMenu() { //back to the main menu
    SceneManager.LoadScene("Main Menu");
  }

  public void ToCredits() { //from start menu to credits
    SceneManager.LoadScene("Credits");
  }
}
