using UnityEngine;
using UnityEngine.UI;

public class SwitchTreeboScript : MonoBehaviour
{
    private GameManager gm;
    // Start is called before the first frame update
    void Start()
    {
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

  /// <summary>
  /// Indices assume treeboStages and rootWaves are filled in growth order; each step hides the
  /// previous stage and shows the next.
  /// </summary>
  public void PotToSap() {
      gm.treeboStages[0].SetActive(true);// aren't referenced in the inspector explainin the code like this game manager. it is used in other scripts so we did it this way
      gm.rootWaves[1].SetActive(true);
  }

  public void SapToAlive() {
    gm.treeboStages[0].SetActive(false);
    gm.treeboStages[1].SetActive(true);
    gm.rootWaves[2].SetActive(true);
  }

  public void AliveToThrive() {
    gm.treeboStages[1].SetActive(false);
    gm.treeboStages[2].SetActive(true);
    gm.rootWaves[3].SetActive(true);
  }
}
