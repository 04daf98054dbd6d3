// Stand-in for the Unity engine, which does not run here: only what src/Note.cs and example/Level.cs call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
public class Component
{
    public GameObject gameObject;
}

public class MonoBehaviour : Component
{
    public Transform transform = new();
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    /// <summary>
    /// This stub only sets a flag, and at once; Unity removes the object at the end of the frame.
    /// </summary>
    public static void Destroy(GameObject target) => target.destroyed = true;
}

public class GameObject
{
    List<Component> components = new();
    public bool activeSelf = true, destroyed;

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return GetComponent<T>();
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;
}

public class Transform
{
    public Vector3 localScale = new Vector3 { x = 1, y = 1, z = 1 };
}

public struct Vector3
{
    public float x, y, z;
}

public struct Color
{
    public float a;
    /// <summary>
    /// This stub keeps only alpha, whereas Unity's Color also stores r, g and b.
    /// </summary>
    public Color(float r, float g, float b, float a) => this.a = a;
}

public class SpriteRenderer : Component
{
    public Color color = new Color(1, 1, 1, 1);
}

public class CircleCollider2D : Component
{
    public bool enabled = true;
}

public class AudioSource : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
}

public enum KeyCode
{
    Escape
}

public static class Input
{
    public static KeyCode? held;
    public static bool GetKey(KeyCode key) => key == held;
}

public static class Application
{
    public static bool quitCalled;
    public static void Quit() => quitCalled = true;
}

public static class Time
{
    public static float deltaTime;
}
}

namespace UnityEngine.UI
{
public class Text : Component
{
    public Color color;
}
}

namespace UnityEngine.SceneManagement
{
public static class SceneManager
{
    public static int? loadedScene;
    public static void LoadScene(int sceneBuildIndex) => loadedScene = sceneBuildIndex;
}
}
