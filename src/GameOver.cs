/*
 * Shows a sprite and plays a clip when OnPlayerDied is called. Only after that does Return reset
 * the static score counter and reload scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(SpriteRenderer))]
public class GameOver : MonoBehaviour
{
    public AudioClip audioClip;
    
    private SpriteRenderer spriteRenderer;
    private bool waitForKey;

    public void OnPlayerDied()
    {
        AudioSource.PlayClipAtPoint(audioClip, transform.position);
        
        spriteRenderer.enabled = true;
        waitForKey = true;
    }

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!waitForKey)
            return;
            
        if (Input.GetKeyDown(KeyCode.Return))
        {
            // The counter is static and would carry over into the reloaded scene.
            Asteroid.destroyedAsteroids = 0;
            SceneManager.LoadScene(0);
        }
    }
}
