/*
 * Player ship: FixedUpdate turns held arrow keys into thrust along transform.up and into torque.
 * Update spawns a projectile when Space is pressed. Colliding with an object on a layer in
 * asteroidLayerMask plays a sound, destroys the ship and raises onDestroyed for listeners set in
 * the Inspector.
 */
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(Rigidbody2D))]
public class Rocket : MonoBehaviour
{
    public float forwardForce = 2f;
    public float rotationForce = 1f;
    public float fireForce = 200f;

    public GameObject projectilePrefab;
    public AudioClip audioOnDestroy;

    public UnityEvent onDestroyed;

    public LayerMask asteroidLayerMask;
    
    private Rigidbody2D physicsBody;
    
    // Start is called before the first frame update
    void Start()
    {
        physicsBody = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        // GetKeyDown is true only in the frame the key went down, so it is polled here rather than
        // in FixedUpdate, which can skip such frames.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            GameObject instance = Instantiate(projectilePrefab);
            
            // Spawns 0.7 units ahead of the ship along its facing.
            instance.transform.position = (Vector3) physicsBody.position + transform.up * 0.7f;
            instance.transform.rotation = transform.rotation;

            Rigidbody2D projectileRb = instance.GetComponent<Rigidbody2D>();
            // Inherits the ship's velocity, then gets fireForce in the facing direction for one
            // physics step.
            projectileRb.velocity = physicsBody.velocity;
            projectileRb.AddForce(transform.up * fireForce);
        }
    }

    void FixedUpdate()
    {
        // Held keys are read every physics step, so thrust and turning keep applying while a key
        // is down.
        bool forward = Input.GetKey(KeyCode.UpArrow);
        bool leftRotation = Input.GetKey(KeyCode.LeftArrow);
        bool rightRotation = Input.GetKey(KeyCode.RightArrow);
        
        // Move forward
        if (forward)
        {
            physicsBody.AddForce(transform.up * forwardForce);
        }
        
        // Rotate left/right
        if (leftRotation)
        {
            // Positive torque turns counterclockwise, which is left in 2D.
            physicsBody.AddTorque(rotationForce);
        }
        
        if (rightRotation)
        {
            physicsBody.AddTorque(-rotationForce);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {   
        // Shifts 1 to the layer's bit: layer 8 gives 256, which matches only if bit 8 is set in
        // the mask.
        if ((1 << collision.gameObject.layer & asteroidLayerMask) != 0)
        {
            AudioSource.PlayClipAtPoint(audioOnDestroy, transform.position);
        
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so the event still fires here.
            onDestroyed.Invoke();
        }
    }
}
