using UnityEngine;
using UnityEngine.UI;

public class RockMinigameScript : MonoBehaviour
{

  [SerializeField]
  private GameObject rock;
  [SerializeField]
  private GameObject[] spawnAreas; // locations where rocks can be placed
  private GameObject[] spawnedRocks;
  private GameObject myParent;
  /// <summary>
  /// Holds every chosen index as digits so a spot is not reused.
  /// </summary>
  public string usedRocks = "";

  public int randomRocks;

private GameManager gm;
  private void Start() {
    // Found by its instantiated name, so the container must be spawned from a prefab with that
    // exact name.
    myParent = GameObject.Find("Rock Minigame Container(Clone)"); // gets the rock minigame container (the parent to the rocks)
    gm = GameObject.Find("GameManager").GetComponent<GameManager>(); // gets reference to game manager

    // Upper bound is exclusive: 4 to 9 rocks, so spawnAreas needs at least 9 entries or the retry
    // loop never ends.
    randomRocks = Random.Range(4, 10); // random number of rocks
    for(int i = 0; i < randomRocks; i++) { // for each rock, randomly choose a spawn location from the list of spawn candidates (the array)
      int rand = Random.Range(0, spawnAreas.Length);
      // Substring matching means index 1 counts as used once 10 or 11 is in the string, e.g. "3" +
      // "12" blocks 1 and 2 as well.
      while(usedRocks.Contains(rand.ToString())) { //this lets us not pick the same number twice
        rand = Random.Range(0, spawnAreas.Length);
      }
      usedRocks += rand.ToString();

      Instantiate(rock, spawnAreas[rand].transform.position, Quaternion.identity, myParent.transform); // instantiate the rock at the location, and make it a child of the rockminigame container
    }
  }

  // Update is called once per frame
  void Update()
  {

    // randomRocks is public so whatever removes a rock can count it down; at zero the minigame
    // unwinds like Resume does.
    if(randomRocks <= 0) { // if all rocks have been picked
      foreach (GameObject rock in gm.rocks)
      {
        rock.layer = 0; // back onto ground layer
      }
      gm.changeScreenDownButton.transform.GetComponent<Button>().interactable = true;
      gm.changeScreenUpButton.transform.GetComponent<Button>().interactable = true;
      gm.foodWaterButton.transform.GetComponent<Button>().interactable = true;
      Destroy(this.gameObject); // destroy it
    }
  }
}
