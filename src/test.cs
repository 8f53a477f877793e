using UnityEngine;

public class test : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Uses 3D physics, so 2D colliders such as the watering can trigger are never reported.
        if(Input.GetMouseButtonDown(0))
         {
               RaycastHit hit;
               // Camera.main needs a camera tagged MainCamera.
               var ray = Camera.main.ScreenPointToRay (Input.mousePosition);
 
               if (Physics.Raycast (ray.origin, ray.direction, out hit)) {
                   Debug.Log (hit.transform.gameObject); // log the object that was hit
               }
         }
    }
}
