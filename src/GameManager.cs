using UnityEngine;

/// <summary>
/// Holds the state the other scripts share: pause, the plant's thirst, the rocks, the growth stages
/// and the three screen buttons with their handlers.
/// </summary>
public class GameManager : MonoBehaviour
{
  public bool isPaused = false;
  public bool gunMode = false;
  public bool decreaseWater = true; // WaterCanScript turns the drain off while watering
  public float currentThirst = 100f;
  [SerializeField]
  private float thirstDecrease = 1f; // thirst lost per second
  public GameObject[] rocks;
  public GameObject[] treeboStages;
  public GameObject[] rootWaves;
  public GameObject changeScreenUpButton;
  public GameObject changeScreenDownButton;
  public GameObject foodWaterButton;
  public AudioSource giveWater;
  public HealthBar thirstBar;
  [SerializeField]
  private GameObject waterCan; // water can prefab, it becomes the cursor

  void Update()
  {
    if(decreaseWater) {
      // Scaled by deltaTime, so a pause (timeScale 0) stops the drain.
      currentThirst -= thirstDecrease * Time.deltaTime;
      if(currentThirst <= 0f) {
        currentThirst = 0f; // keep it at 0
      }
      thirstBar.SetHealth(currentThirst);
    }
  }

  public void ChangeScreenDown() { // camera goes to the bottom screen
    Camera.main.transform.position -= new Vector3(0, 10, 0);
    changeScreenDownButton.SetActive(false);
    changeScreenUpButton.SetActive(true);
  }

  public void ChangeScreenUp() { // camera goes back to the top screen
    Camera.main.transform.position += new Vector3(0, 10, 0);
    changeScreenUpButton.SetActive(false);
    changeScreenDownButton.SetActive(true);
  }

  public void FoodWater() { // gives the water can
    Instantiate(waterCan, new Vector3(0, 0, 0), Quaternion.identity);
  }
}
