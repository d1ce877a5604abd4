/*
 * Each asteroid adds itself to the shared static list `Alive` in Start and removes itself in
 * OnDestroy, so other scripts can tell how many asteroids remain. A projectile hit calls
 * SpawnDebris before the asteroid is destroyed. SpawnDebris counts the kill in the static score
 * counter, plays a sound and particles, then spawns up to maxDebrisSpawn debris pieces. The debris
 * carries the asteroid's velocity plus a random push.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class Asteroid : MonoBehaviour
{
    /// <summary>
    /// AsteroidsGameWon treats an empty list as a win.
    /// </summary>
    public static List<Asteroid> Alive = new List<Asteroid>();
    
    /// <summary>
    /// Static, so the value survives scene loads until GameOver sets it back to zero.
    /// </summary>
    public static int destroyedAsteroids = 0;
    
    public GameObject particleDestroy;
    public AudioClip audioOnDestroy;
    public GameObject[] debrisPrefabs;
    
    public int maxDebrisSpawn = 2;

    private Rigidbody2D physicsBody;

    public void SpawnDebris()
    {
        destroyedAsteroids++;
        AudioSource.PlayClipAtPoint(audioOnDestroy, transform.position);

        GameObject particlesInstance = Instantiate(particleDestroy);
        particlesInstance.transform.position = transform.position;

        if (debrisPrefabs.Length == 0 || maxDebrisSpawn <= 0)
            return;
        
        // The integer Range excludes its maximum: maxDebrisSpawn 2 gives 1 or 2 pieces.
        int count = Random.Range(1, maxDebrisSpawn + 1);
        
        for (int i = 0; i < count; i++)
        {
            int index = Random.Range(0, debrisPrefabs.Length);
            
            GameObject instance = Instantiate(debrisPrefabs[index], transform.parent);
            Rigidbody2D rb = instance.GetComponent<Rigidbody2D>();
            
            rb.rotation = Random.Range(0, 360);
            // Debris starts with the asteroid's velocity, then gets a random force of 10 to 19 in
            // a random direction.
            rb.velocity = physicsBody.velocity;
            rb.AddForce(Random.insideUnitCircle.normalized * Random.Range(10, 20));
            
            // Each piece is placed exactly 0.6 units from the asteroid's centre, in a direction
            // picked apart from its push.
            instance.transform.position = transform.position + ((Vector3) Random.insideUnitCircle.normalized * 0.6f);
        }
    }
    
    // Start is called before the first frame update
    void Start()
    {
        physicsBody = GetComponent<Rigidbody2D>();
        // insideUnitCircle is not normalized, so both the direction and the strength of this
        // opening push vary, from zero up to below 40.
        physicsBody.AddForce(Random.insideUnitCircle * Random.Range(10, 40));
        
        Alive.Add(this);
    }

    void OnDestroy()
    {
        Debug.Log("Asteroid zničený!");
        Alive.Remove(this);
    }
}
