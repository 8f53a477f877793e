using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Acts as the cursor: follows the mouse, pours on left click and refills thirst while its trigger
/// touches the plant.
/// </summary>
public class WaterCanScript : MonoBehaviour
{
    public GameObject waterCan;
    public GameObject water;
    public Animator anim;
    public GameObject collider;

    public float waterIncrease = 25f;
    public bool watering = false;
    public GameManager gm;
    // Start is called before the first frame update
    void Start()
    {
      //make cursor the water can and not the regular cursor
      Cursor.lockState = CursorLockMode.Confined; 
      Cursor.visible = false;
        // Child order is relied on: child 0 is the can with the water as its own first child,
        // child 1 is the trigger collider.
        waterCan = transform.GetChild(0).gameObject;
        water = waterCan.transform.GetChild(0).gameObject;
        water.SetActive(false);
        collider = transform.GetChild(1).gameObject;
        collider.SetActive(false);
        anim = waterCan.transform.GetComponent<Animator>();
    gm = GameObject.Find("GameManager").GetComponent<GameManager>(); // get the game manager script
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition); //gets where mouse is and makes it to a vector3

    // z is forced to 0 because ScreenToWorldPoint returns the camera's depth, which would put the
    // can off the 2D plane.
    transform.position = new Vector3(mousePos.x, mousePos.y, 0); // move water can where the mouse is

    //when the left mouse button is down
    if(Input.GetMouseButtonDown(0)) {
      gm.giveWater.Play(); // play watering sound
      waterCan.transform.Rotate(0, 0, 90); //water can rotates to pour
      // The water is a child of the can, so without resetting its world rotation it would tip
      // sideways with the 90 degree pour.
      water.transform.eulerAngles = new Vector3(0,0,0); //distort the reset of water on the y axis, keeps it from rotating when we pour
      anim.SetBool("isWatering", true); // water animation plays
      water.SetActive(true); // water falls out of irrigation can
      collider.SetActive(true); // this is the collider that can touch the treebo hopefully to water him
    } else if(Input.GetMouseButtonUp(0)) {
      gm.giveWater.Stop();
      waterCan.transform.eulerAngles = new Vector3(0,0,0); // reset the water can rotation (up)
      water.transform.eulerAngles = new Vector3(0,0,0); // reset the water rotation (down)
      anim.SetBool("isWatering", false); // stop the water animation
      water.SetActive(false); // hide the water
      // Hiding the trigger may not raise OnTriggerExit2D, so watering is cleared directly below.
      collider.SetActive(false); // see above
      watering = false; // set the watering bool to false
    }

    // if the water is touching the collider of the treebo (watering = true)
    if(watering) {
      // Suspends normal thirst drain while watering so the bar only rises.
      gm.decreaseWater = false; // make sure there isnt decreasing water to not mess up the water bar
       // Scaled by deltaTime, so 25 means about 25 points per second; from 90 the cap at 100 is
       // hit in under half a second.
       gm.currentThirst += waterIncrease * Time.deltaTime; // add water to the current thirst of the plant
       gm.thirstBar.SetHealth(gm.currentThirst); // set the new health of the plant on the health bar

       if(gm.currentThirst >= 100f) { // greater than 100
         gm.currentThirst = 100f; // keep it at 100
         gm.thirstBar.SetHealth(gm.currentThirst); // so thirst bar doesnt move more than its supposed to
       }
    } else if(!watering) { // if the water is not touching the treebo
      gm.decreaseWater = true; // decrease water like normal
    }

    // Escape removes the can; OnDestroy restores the normal cursor.
    if(Input.GetKeyDown("escape")) //if player presses escape while they have water can as cursor
    {
      gm.giveWater.Stop(); // the can may go while pouring
      gm.decreaseWater = true; // and thirst drains again
      Destroy(this.gameObject); // destroy the water can
    }
    }

  void OnDestroy() { //when destoryed make the cursor normal
  // Cursor stays confined because lockState is not reset here.
  Cursor.visible = true;
  }

  private void OnTriggerEnter2D(Collider2D collision) { //when touching the treebo
    // Any collider entering sets this, not only the plant's, so other triggers in the scene also
    // count as watering.
    watering = true; //start watering
  }

  private void OnTriggerExit2D(Collider2D collision) { //when leaving the treebo
    watering = false; // stop watering
  }
}
