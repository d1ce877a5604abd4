/*
 * Wraps the object around a rectangle centred on the world origin, sized to the main orthographic
 * camera's view.
 */
using UnityEngine;

public class KeepInScreen : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Half-extents: size 5 at 16:9 gives width ≈ 8.89, so x 9.5 becomes Repeat(18.39, 17.78) −
        // 8.89 ≈ −8.28.
        float width = Camera.main.orthographicSize * ((float)Screen.width / Screen.height);
        float height = Camera.main.orthographicSize;
        
        transform.position = new Vector3(
            Mathf.Repeat(transform.position.x + width, width * 2f), 
            Mathf.Repeat(transform.position.y + height, height * 2f), 
            transform.position.z) - new Vector3(width, height, 0f);
    }
}
