/*
 * xUnit tests that play the example's scene through the stub engine and check its rules by
 * counting objects, reading component fields and counting lines printed to the console. The
 * constructor requests scene 0 and plays one frame to rebuild it, then redirects output and zeroes
 * the asteroid counter, so each test starts from a new scene whatever the last test left. Play
 * holds the same keys for every frame it plays, so a key counts as pressed only on the first of
 * them.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each test plays the example's scene 0; one class, as the scene is static.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        SceneManager.scenes = new() { Game.BuildScene };
        SceneManager.LoadScene(0);
        // The old scene is removed and rebuilt at the end of this frame, and the new scripts get
        // Start only in the next frame.
        PlayerLoop.Frame();
        // Redirected after the reload, so the setup's "Loading scene 0" line is not counted by
        // Printed.
        System.Console.SetOut(output);
        Asteroid.destroyedAsteroids = 0;
    }

    static void Play(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++)
            PlayerLoop.Frame(keys);
    }

    static T[] All<T>() where T : Object => Object.FindObjectsOfType<T>();

    /// <summary>
    /// Splitting on the line gives one more piece than there are matches: two matches give three
    /// pieces.
    /// </summary>
    int Printed(string line) => output.ToString().Split(line).Length - 1;

    [Fact]
    public void ArrowsThrustAlongTheFacingAndTurnTheRocket()
    {
        Rigidbody2D rocket = All<Rocket>()[0].GetComponent<Rigidbody2D>();
        Play(10, KeyCode.UpArrow);
        Assert.True(rocket.velocity.y > 0f && rocket.velocity.x == 0f);
        Play(10, KeyCode.LeftArrow);
        Assert.True(rocket.rotation > 0f);
        Play(20, KeyCode.RightArrow);
        Assert.True(rocket.angularVelocity < 0f);
    }

    [Fact]
    public void SpaceShootsOneProjectileAheadAndHoldingItNoSecond()
    {
        Play(1, KeyCode.Space);
        Assert.Equal(0.7f, Assert.Single(All<Projectile>()).transform.position.y, 4);
        Play(5, KeyCode.Space);
        Assert.Single(All<Projectile>());
    }

    [Fact]
    public void ShotsDestroyAndScoreAsteroidsAndOnlyBigOnesLeaveDebris()
    {
        Play(1, KeyCode.Space);
        Play(30);
        Assert.Equal("Score: 1", All<Text>()[0].text);
        Asteroid[] debris = All<Asteroid>().Where(a => a.gameObject.name != "Asteroid").ToArray();
        Assert.InRange(debris.Length, 1, 2);
        Assert.Equal(debris.Length + 2, All<Asteroid>().Length);

        debris[0].transform.position = new Vector3(8f, 4f, 0f);
        Object.Instantiate(All<Rocket>()[0].projectilePrefab).transform.position = debris[0].transform.position;
        Play(1);
        Assert.Equal(2, Asteroid.destroyedAsteroids);
        Assert.Equal(debris.Length + 1, All<Asteroid>().Length);
        Assert.Equal(2, All<GameObject>().Count(g => g.name == "Explosion(Clone)"));
    }

    [Fact]
    public void ShotThatHitsNoAsteroidIsGoneAfterFiveSecondsAndSparesTheRocket()
    {
        foreach (Asteroid asteroid in All<Asteroid>())
            Object.Destroy(asteroid.gameObject);
        Play(1, KeyCode.Space);
        // The shot frame plus these 240 frames and the next 15 add up to 256 × 0.02 = 5.12 s, with
        // the first check at 4.82 s.
        Play(240);
        Assert.Single(All<Projectile>());
        Play(15);
        Assert.Empty(All<Projectile>());
        Assert.Single(All<Rocket>());
    }

    [Fact]
    public void ObjectPastTheEdgeComesBackAtTheOppositeEdge()
    {
        Transform rocket = All<Rocket>()[0].transform;
        // With orthographicSize 5 the view is 10 high and 10 × 1920 / 1080 ≈ 17.78 wide. The
        // asserted values match a shift of one view: 9.5 − 17.78 ≈ −8.28 and 5.5 − 10 = −4.5.
        rocket.position = new Vector3(9.5f, 5.5f, 0f);
        Play(1);
        Assert.InRange(rocket.position.x, -8.4f, -8.2f);
        Assert.Equal(-4.5f, rocket.position.y, 3);
    }

    [Fact]
    public void CrashShowsGameOverAndReturnRestartsWithNoScore()
    {
        Asteroid.destroyedAsteroids = 2;
        Rocket rocket = All<Rocket>()[0];
        // Return is held while the rocket is alive. The single "Loading scene 0" counted later
        // shows that this caused no reload.
        Play(1, KeyCode.Return);
        All<Asteroid>()[0].transform.position = rocket.transform.position;
        Play(1);
        // This uses Object's bool conversion, which is false once the object has been destroyed.
        Assert.False(rocket);
        Assert.True(All<GameOver>()[0].GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(1, Printed("Sound: crash"));
        Play(1, KeyCode.Return);
        Assert.Equal(1, Printed("Loading scene 0"));
        Assert.Equal(0, Asteroid.destroyedAsteroids);
    }

    [Fact]
    public void AsteroidsDriftAndWithNoneLeftTheWinScreenShowsOnce()
    {
        Play(1);
        Assert.All(Asteroid.Alive, a => Assert.True(a.GetComponent<Rigidbody2D>().velocity.magnitude > 0f));
        foreach (Asteroid asteroid in All<Asteroid>())
            Object.Destroy(asteroid.gameObject);
        Play(5);
        Assert.Empty(Asteroid.Alive);
        Assert.True(All<AsteroidsGameWon>()[0].GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(1, Printed("Sound: game won"));
        Play(1, KeyCode.Return);
        // The reload happens at the end of the Return frame, so one more frame is needed to start
        // the rebuilt scene's scripts.
        Play(1);
        Assert.Equal(3, Asteroid.Alive.Count);
    }

    [Fact]
    public void DemoObjectTurnsTenDegreesASecond()
    {
        Play(1);
        Transform demo = All<DemoTesting>()[0].transform;
        float before = demo.rotation.angle;
        Play(50);
        // 50 frames × 0.02 s = 1 s, so the expected turn is ten degrees.
        Assert.Equal(before + 10f, demo.rotation.angle, 2);
    }
}
