using UnityEngine;

public class SaplingScript : MonoBehaviour
{
    Animator anim;
    float maxTime = 5f;
    [SerializeField] float speed = 1f;
    float currentTime = 0f;
    
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Speed scales elapsed time: at speed 2 the trigger fires every 2.5 seconds, and at 0 it
        // never fires.
        currentTime += speed * Time.deltaTime;
        if (currentTime >= maxTime)
        {
            anim.SetTrigger("isMoving");
            currentTime = 0;
        }
    }
}
