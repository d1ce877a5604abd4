using UnityEngine;

public class DemoTesting : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins about z at 10 degrees per second of game time.
        transform.rotation = Quaternion.Euler(0f, 0f, Time.time * 10f);
    }
}
