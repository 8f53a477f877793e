using UnityEngine;

public class WireGameScript : MonoBehaviour
{
    //The wire minigame changes the order of the wires based on a random number
  [SerializeField]
  private GameObject wire1;
  [SerializeField]
  private GameObject wire2;
  [SerializeField]
  private GameObject wire3;

  [SerializeField]
  private GameObject spawn1;
  [SerializeField]
  private GameObject spawn2;
  [SerializeField]
  private GameObject spawn3;


  // Start is called before the first frame update
  void Start()
  {
    // The first pick chooses the top wire and the second pick the order of the remaining two,
    // giving all six orders with equal chance.
    int rand = Random.Range(0, 3); //random number of 0, 1, or 2
    if(rand == 0) { // if you get wire 1 first (1,2,3)
      // Each branch must place all three wires exactly once, one per spawn point, or two wires
      // would overlap.
      wire1.transform.position = spawn1.transform.position; // move wire 1 to its spot in the wire minigame (top right)
      rand = Random.Range(0, 2); // get random number of 0 or 1
      if(rand == 0) { // if you get wire 2 in the middle (1, 2, 3)
        wire2.transform.position = spawn2.transform.position; // move wire 2 to the middle of the game
        wire3.transform.position = spawn3.transform.position; // move wire 3 to the end (below wire 2)
      } else { // if you get wire 3 in the middle (1, 3, 2)
        wire3.transform.position = spawn2.transform.position; // move wire 3 to the middle of the game
        wire2.transform.position = spawn3.transform.position; // move wire 2 to the end
      }
    } else if(rand == 1) { // if you get wire 2 first (2,1,3) -- same code as wire 1 first (1,2,3)
      wire2.transform.position = spawn1.transform.position;
      rand = Random.Range(0, 2);
      if(rand == 0) {
        wire1.transform.position = spawn2.transform.position;
        wire3.transform.position = spawn3.transform.position;
      } else {
        wire3.transform.position = spawn2.transform.position;
        wire1.transform.position = spawn3.transform.position;
      }
    } else { // same code as 1 first and 2 first
      wire3.transform.position = spawn1.transform.position;
      rand = Random.Range(0, 2);
      if(rand == 0) {
        wire1.transform.position = spawn2.transform.position;
        wire2.transform.position = spawn3.transform.position;
      } else {
        wire2.transform.position = spawn2.transform.position;
        wire1.transform.position = spawn3.transform.position;
      }
    }
  }

  // Update is called once per frame
  void Update()
  {

  }
}
