// A plain stand-in for the Unity engine's API, not the engine: only what src/ and the host use.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector2(float x, float y)
    {
        public float x = x, y = y;
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Quaternion { public static Quaternion identity; }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class Cursor { public static bool visible = true; }

    public static class Input { public static Vector2 mousePosition; }

    public static class Time { public static float time, deltaTime; }

    public static class Application
    {
        public static Action quitting;
        public static void Quit() => quitting();
    }

    public class Camera
    {
        public static Camera main = new();
        /// <summary>
        /// A fixed 1/100 scale, unlike Unity, where the result depends on the camera's projection
        /// and position.
        /// </summary>
        public Vector2 ScreenToWorldPoint(Vector2 point) => new(point.x / 100, point.y / 100);
    }

    public class Object
    {
        /// <summary>
        /// A fresh object with only a Transform, unlike Unity, which copies the original's
        /// components.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector2 position, Quaternion rotation) =>
            new(original.name + "(Clone)") { transform = { position = position } };
    }

    public class GameObject : Object
    {
        public string name;
        public Transform transform;
        List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.GetActiveScene().objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            components.Add(new T { gameObject = this });
            return GetComponent<T>();
        }

        public T GetComponent<T>() => (T)(object)components.Find(c => c is T);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public bool enabled = true;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component { public Vector2 position; }

    public class SpriteRenderer : Component { }

    public class Collision2D { public GameObject gameObject; }

    public class WaitForSeconds(float seconds) { public float until = Time.time + seconds; }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) SceneManager.GetActiveScene().routines.Add(routine);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }
}

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name;
        public int buildIndex;
        public List<GameObject> objects = new();
        public List<IEnumerator> routines = new();
    }

    public static class SceneManager
    {
        public static string[] buildList;
        public static Action<Scene> sceneLoaded;
        static Scene active = new();

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string name) => LoadScene(Array.IndexOf(buildList, name));

        public static void LoadScene(int index)
        {
            if (index < 0 || index >= buildList.Length) Console.Error.WriteLine("No scene " + index + " in the build list");
            else sceneLoaded(active = new() { name = buildList[index], buildIndex = index });
        }
    }
}
