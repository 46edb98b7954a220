// Plays the Unity engine's part for the scripts in src/, driven by commands on standard input.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// The running scene's script, replaced by Build on each load; every command and frame is sent
    /// to it.
    /// </summary>
    static MonoBehaviour script;
    /// <summary>
    /// Objects at or past this index are listed even without a Text or SpriteRenderer, such as an
    /// instantiated clone.
    /// </summary>
    static int built;
    static bool quit;

    public static void Main()
    {
        quit = false;
        // Setting quit ends the loop and keeps the current command from printing its line.
        Application.quitting = () => quit = true;
        SceneManager.sceneLoaded = Build;
        SceneManager.buildList = new[] { "Menu", "Level1", "Level2", "Fim" };
        SceneManager.LoadScene(0);
        // Reads until end of input or a quit; every command runs at least one frame and prints one
        // line.
        for (string line; !quit && (line = Console.ReadLine()) != null;)
        {
            var word = line.Split(' ');
            var scene = SceneManager.GetActiveScene();
            // Presses reach only a Menu, which Build makes for the Menu and Fim scenes; during a
            // level they are dropped, and the pressed word names the method that is called.
            if (word[0] == "press" && script is Menu) Send(word[1]);
            if (word[0] == "click") Send("OnMouseDown");
            if (word[0] == "move") Input.mousePosition = new Vector2(float.Parse(word[1]), float.Parse(word[2]));
            if (word[0] == "hit")
            {
                var other = new GameObject(word[1]);
                // The constructor put the collider into the active scene; taking it out keeps it
                // off the printed line.
                scene.objects.Remove(other);
                Send("OnCollisionEnter2D", new Collision2D { gameObject = other });
            }
            // Frames of 1/8 s, exact in binary, so waits and the timer add up with no drift.
            for (var i = 0; i < (word[0] == "wait" ? float.Parse(word[1]) * 8 : 1) || i == 0; i++)
            {
                Time.time += Time.deltaTime = 0.125f;
                // A disabled script gets no Update, but its coroutines still advance.
                if (script.enabled) Send("Update");
                foreach (var routine in scene.routines.ToArray())
                    if (scene == SceneManager.GetActiveScene() && !(routine.Current is WaitForSeconds wait && Time.time < wait.until) && !routine.MoveNext())
                        scene.routines.Remove(routine);
                // After a load, the rest of a wait runs the new scene.
                scene = SceneManager.GetActiveScene();
            }
            var shown = scene.name + " | cursor " + (Cursor.visible ? "shown" : "hidden");
            for (var i = 0; i < scene.objects.Count; i++)
            {
                var item = scene.objects[i];
                // The cast lets ?? join the two types; a Text is taken over a SpriteRenderer.
                var part = (Component)item.GetComponent<Text>() ?? item.GetComponent<SpriteRenderer>();
                if (part != null || i >= built)
                    shown += $" | {item.name} {(part is Text text ? '"' + text.text + '"' : item.transform.position)}" + (part?.enabled == false ? " hidden" : "");
            }
            if (!quit) Console.WriteLine(shown);
        }
    }

    static void Build(Scene scene)
    {
        if (scene.name.StartsWith("Level"))
        {
            var ball = new GameObject("Ball");
            ball.AddComponent<SpriteRenderer>();
            script = ball.AddComponent<mouse>();
            foreach (var name in new[] { "startText", "timerText", "deadText" })
                typeof(mouse).GetField(name).SetValue(script, new GameObject(name).AddComponent<Text>());
            ((mouse)script).startText.text = "Clique na bola laranja para começar";
            ((mouse)script).effect = new GameObject("Effect"); // missing art: a blank placeholder
        }
        else script = new GameObject("Canvas").AddComponent<Menu>();
        // For a level this is 5 (Ball, three texts, Effect), so Effect is never listed but
        // Effect(Clone) is.
        built = scene.objects.Count;
        Send("Start");
    }

    // The engine's messages are private methods of the scripts, so they go by name.
    static void Send(string message, params object[] args) =>
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
}
