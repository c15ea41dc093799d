// Stands in for the Unity engine: only what Player_Old.cs calls and the example sets.
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { W, S, E, Q, D, A, UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift, Mouse0, Mouse1 }

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 down => new(0, -1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct RaycastHit
{
    public float distance;
    public Vector3 point;
}

public class Transform
{
    public Vector3 position, localEulerAngles;

    // Unity turns about z, then x, then y
    public Vector3 TransformDirection(Vector3 direction)
    {
        Turn(ref direction.x, ref direction.y, localEulerAngles.z);
        Turn(ref direction.y, ref direction.z, localEulerAngles.x);
        Turn(ref direction.z, ref direction.x, localEulerAngles.y);
        return direction;
    }

    private static void Turn(ref float first, ref float second, float degrees)
    {
        float radians = degrees * MathF.PI / 180;
        (first, second) = (first * MathF.Cos(radians) - second * MathF.Sin(radians),
            first * MathF.Sin(radians) + second * MathF.Cos(radians));
    }
}

public class GameObject
{
    private static List<GameObject> scene = new();
    public string name;
    public Transform transform = new();

    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
    }

    public static GameObject Find(string name) => scene.Find(gameObject => gameObject.name == name);
}

public class MonoBehaviour
{
    public Transform transform = new();

    public void SendMessage(string methodName)
    {
        // Invokes the method only on this object and throws if it is missing, while Unity sends to
        // every script on the GameObject and by default logs an error.
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
    }
}

public static class Input
{
    public static HashSet<KeyCode> keysHeld = new(), keysHeldLastFrame = new();
    public static Vector3 mousePosition;

    public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
    public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
    public static bool GetMouseButtonDown(int button) => GetMouseButton(button) && !keysHeldLastFrame.Contains(KeyCode.Mouse0 + button);
}

public static class Time
{
    public static float realtimeSinceStartup;
}

public static class Screen
{
    public static int width = 800, height = 600;
}

public static class Physics
{
    public static List<float> floorHeights = new();

    /// <summary>
    /// Hits only the flat planes at floorHeights and measures distance in lengths of direction,
    /// whereas Unity hits colliders and normalizes direction first.
    /// </summary>
    public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) =>
        floorHeights.Select(height => (height - origin.y) / direction.y)
            .Where(distance => distance >= 0 && distance <= maxDistance)
            .Select(distance => new RaycastHit { distance = distance, point = origin + direction * distance })
            .ToArray();
}
