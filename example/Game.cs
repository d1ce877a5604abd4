/*
 * Registers BuildScene as the builder of scene 0, builds it, then plays one engine frame per
 * console line, each line listing the KeyCode names held that frame. When input ends it prints
 * each scene object's name, position, angle, sprite visibility and text. BuildScene wires the
 * parts together: the rocket's destroyed event notifies the game-over overlay, and the big rocks
 * carry the small-rock prefab as their debris.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the Unity editor's part: builds scene 0 in code and plays one frame for each line of typed
/// keys. Art and sound are blank, named placeholders.
/// </summary>
public static class Game
{
    public static void Main()
    {
        // Registered first, so that a LoadScene(0) requested during play can rebuild the scene at
        // the end of that frame.
        SceneManager.scenes.Add(BuildScene);
        BuildScene();
        // A blank line plays a frame with no keys held; an unknown key name makes Enum.Parse
        // throw.
        for (string line; (line = Console.ReadLine()) != null;)
            PlayerLoop.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>).ToArray());
        foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<GameObject>())
            Console.WriteLine($"{g.name}: {g.transform.position} {g.transform.rotation.angle:0.#}° {g.GetComponent<SpriteRenderer>()?.enabled} {g.GetComponent<Text>()?.text}");
    }

    public static void BuildScene()
    {
        new GameObject("Main Camera").AddComponent<Camera>().orthographicSize = 5f;

        GameOver gameOver = Overlay<GameOver>("Game Over");
        gameOver.audioClip = new AudioClip("game over");
        Overlay<AsteroidsGameWon>("You Win").audioClip = new AudioClip("game won");

        Rocket rocket = Body<Rocket>("Rocket", 0.4f);
        rocket.projectilePrefab = Body<Projectile>("Projectile", 0.1f, true).gameObject;
        rocket.audioOnDestroy = new AudioClip("crash");
        // Rock puts every asteroid on layer 8, and 1 << 8 = 256 is the mask for that layer alone.
        rocket.asteroidLayerMask = 1 << 8;
        rocket.onDestroyed = new UnityEvent();
        rocket.onDestroyed.AddListener(gameOver.OnPlayerDied);

        GameObject[] debris = { Rock(0.4f, true, new GameObject[0]) };
        Rock(1f, false, debris).transform.position = new Vector3(0f, 3f, 0f);
        Rock(1f, false, debris).transform.position = new Vector3(-5f, -2f, 0f);
        Rock(1f, false, debris).transform.position = new Vector3(5f, -2f, 0f);

        new GameObject("Score").AddComponent<Text>().gameObject.AddComponent<Score>();
        new GameObject("Demo").AddComponent<DemoTesting>();
    }

    static T Overlay<T>(string name) where T : MonoBehaviour
    {
        T script = new GameObject(name).AddComponent<T>();
        // Starts hidden; GetComponent finds a SpriteRenderer only if adding T brought one along.
        script.GetComponent<SpriteRenderer>().enabled = false;
        return script;
    }

    static T Body<T>(string name, float radius, bool prefab = false) where T : MonoBehaviour
    {
        // A prefab body stays out of the scene, and copies made from it take its collider and
        // KeepInScreen along.
        T script = new GameObject(name, prefab).AddComponent<T>();
        script.gameObject.AddComponent<CircleCollider2D>().radius = radius;
        script.gameObject.AddComponent<KeepInScreen>();
        return script;
    }

    static GameObject Rock(float radius, bool prefab, GameObject[] debrisPrefabs)
    {
        Asteroid asteroid = Body<Asteroid>(prefab ? "Small Asteroid" : "Asteroid", radius, prefab);
        asteroid.gameObject.layer = 8;
        asteroid.particleDestroy = new GameObject("Explosion", true);
        asteroid.audioOnDestroy = new AudioClip("explosion");
        asteroid.debrisPrefabs = debrisPrefabs;
        return asteroid.gameObject;
    }
}
