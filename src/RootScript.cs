using System.Collections.Generic;
using UnityEngine;

public class RootScript : MonoBehaviour
{
    /// <summary>
    /// Public so Unity serializes it and the list can be filled in the Inspector.
    /// </summary>
    public List<GameObject> spawnPoints;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
