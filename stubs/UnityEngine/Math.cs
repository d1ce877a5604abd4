// Stand-in for the Unity engine: the vectors, rotations and numbers that the game uses.
using static System.MathF;

namespace UnityEngine;

public struct Vector2(float x, float y)
{
    public float x = x, y = y;

    public float magnitude => Sqrt(x * x + y * y);
    /// <summary>
    /// A zero vector gives NaN components here, unlike Unity, which returns a zero vector.
    /// </summary>
    public Vector2 normalized => this * (1f / magnitude);

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1f;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public override string ToString() => $"({x:0.##}, {y:0.##})";
}

// A rotation about z only: the angle in degrees, counter-clockwise.
public struct Quaternion
{
    public float angle;

    /// <summary>
    /// Only z is kept here; Unity's Euler also uses the x and y angles.
    /// </summary>
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { angle = z };

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        float cos = Cos(q.angle * PI / 180f), sin = Sin(q.angle * PI / 180f);
        return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
    }
}

public struct LayerMask
{
    int value;

    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) => new LayerMask { value = value };
}

public static class Mathf
{
    public static float Repeat(float t, float length) => t - Floor(t / length) * length;
}

// Seeded once, so that runs repeat.
public static class Random
{
    static System.Random random = new System.Random(1);

    public static int Range(int min, int max) => random.Next(min, max);

    public static Vector2 insideUnitCircle =>
        Quaternion.Euler(0f, 0f, random.NextSingle() * 360f) * new Vector3(0f, Sqrt(random.NextSingle()), 0f);
}
