using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    private Text textField;
    
    // Start is called before the first frame update
    void Start()
    {
        textField = GetComponent<Text>();
    }

    void Update()
    {
        // Rebuilt every frame from the static counter, with no change notification.
        textField.text = $"Score: {Asteroid.destroyedAsteroids}";
    }
}
