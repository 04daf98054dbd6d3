// The start: it does the engine's part for Note and no more.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level
{
    static void Main(string[] args)
    {
        AudioSource music = new();
        Text bravo = new();
        Note[] rings = new Note[3];
        // Counts down so that rings[i + 1] already exists when ring i links to it as nextRing.
        for (int i = 2; i >= 0; i--)
        {
            GameObject ring = new();
            ring.AddComponent<SpriteRenderer>();
            ring.AddComponent<CircleCollider2D>();
            Note note = rings[i] = ring.AddComponent<Note>();
            note.timeToFade = 1;
            note.firstNote = i == 0;
            note.lastNote = i == 2;
            note.nextRing = i < 2 ? rings[i + 1].gameObject : null;
            note.music = music;
            note.bravo = bravo;
            ring.SetActive(i == 0);
            Send(note, "Start");
        }
        Input.held = args.Contains("Escape") ? KeyCode.Escape : null;
        // Arguments other than Escape are click times in seconds, turned into frame numbers: 1.5
        // gives frame 90.
        var clicks = args.Except(["Escape"]).Select(arg => Math.Round(float.Parse(arg) * 60)).ToArray();
        Time.deltaTime = 1f / 60;
        // 360 frames of 1/60 s make six seconds; the run stops early once a scene loads or Quit is
        // called.
        for (int frame = 1; frame <= 360 && SceneManager.loadedScene == null && !Application.quitCalled; frame++)
        {
            if (clicks.Contains(frame))
            {
                // Clicks the first visible ring whose collider is still enabled; when there is
                // none, Send gets null and does nothing.
                Send(rings.FirstOrDefault(ring => Live(ring) && ring.GetComponent<CircleCollider2D>().enabled), "OnMouseDown");
            }
            // Live is checked before any Update runs, so a ring shown during this frame first
            // updates on the next.
            Array.ForEach(rings.Where(Live).ToArray(), ring => Send(ring, "Update"));
            if (frame % 15 == 0)
            {
                Console.WriteLine($"{frame / 60f:0.00}s music {(music.isPlaying ? "on" : "off")}, bravo {bravo.color.a:0.0}, rings {string.Join(" ", rings.Select(Show))}");
            }
        }
        // Only a load of scene 0 is reported; a load of any other scene ends the run with nothing
        // printed.
        Console.Write(Application.quitCalled ? "quit\n" : SceneManager.loadedScene == 0 ? "missed: scene 0 loads again\n" : "");
    }

    static bool Live(Note ring) => ring.gameObject.activeSelf && !ring.gameObject.destroyed;

    static string Show(Note ring) => ring.gameObject.destroyed ? "gone" : ring.gameObject.activeSelf
        ? $"{ring.transform.localScale.x:0.0}/{ring.GetComponent<SpriteRenderer>().color.a:0.0}" : "hidden";

    /// <summary>
    /// Finds only non-public instance methods by name and calls them with no arguments, as the
    /// engine would.
    /// </summary>
    static void Send(Note ring, string message) =>
        ring?.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ring, null);
}
