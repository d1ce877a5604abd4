/*
 * A projectile removes itself after 5 seconds. If it hits an object with an Asteroid component
 * first, it calls SpawnDebris and destroys both itself and the asteroid.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class Projectile : MonoBehaviour
{
    private const float MaxLifetime = 5f;
    private Rigidbody2D physicsBody;
    private float lifetime;

    // Start is called before the first frame update
    void Start()
    {
        physicsBody = GetComponent<Rigidbody2D>();
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Asteroid asteroid = collision.gameObject.GetComponent<Asteroid>();

        // Hitting anything else leaves the projectile alive until its lifetime runs out.
        if (asteroid)
        {
            asteroid.SpawnDebris();
            
            Destroy(collision.gameObject);
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Counts seconds since Start; once past MaxLifetime, the object is destroyed.
        lifetime += Time.deltaTime;

        if (lifetime > MaxLifetime)
        {
            Destroy(gameObject);
        }
    }
}
