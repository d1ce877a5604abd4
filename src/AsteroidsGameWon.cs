/*
 * Keeps a sprite hidden until `Asteroid.Alive` is empty. From then on it shows the sprite, plays a
 * clip once and reloads scene 0 when Return is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(SpriteRenderer))]
public class AsteroidsGameWon : MonoBehaviour
{
    public AudioClip audioClip;

    private SpriteRenderer spriteRenderer;
    /// <summary>
    /// Set on the first empty frame so the clip does not replay on every later frame.
    /// </summary>
    private bool triggered = false;
    
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    
    // Update is called once per frame
    void Update()
    {
        if (Asteroid.Alive.Count > 0)
            return;
        
        spriteRenderer.enabled = true;
        
        if (!triggered)
        {
            triggered = true;
            AudioSource.PlayClipAtPoint(audioClip, transform.position);
        }
        
        if (Input.GetKeyDown(KeyCode.Return))
        {
            SceneManager.LoadScene(0);
        }
    }
}
