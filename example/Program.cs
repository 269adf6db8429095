using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine's part: starts on the menu, builds the first level once it is loaded, and plays
/// one frame for each line typed, holding what the line names.
/// </summary>
public static class Program
{
    private const float FrameLength = 0.1f;

    private static readonly Dictionary<string, object> Presses = new Dictionary<string, object>
    {
        { "w", KeyCode.W }, { "space", "Jump" }, { "q", KeyCode.Q }, { "s", KeyCode.S }, { "t", KeyCode.T }, { "click", 0 }
    };

    public static void Main()
    {
        SceneManager.sceneLoaded += scene =>
        {
            if (scene.buildIndex == 1)
                Level.Build();
        };
        Level.Menu();
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Typed play and quit are clicks on the menu's buttons.
            Main_Menu menu = GameObject.Find("Menu")?.GetComponent<Main_Menu>();
            if (menu != null && words.Contains("play"))
                menu.Play();
            if (menu != null && words.Contains("quit"))
                menu.Quit();
            Input.SetAxis("Horizontal", words.Contains("d") ? 1f : words.Contains("a") ? -1f : 0f);
            foreach (string word in words.Where(Presses.ContainsKey))
                Input.Press(Presses[word]);
            for (int i = 0; i + 1 < words.Length; i++)
                if (words[i] == "touch")
                    Touch(GameObject.Find("Player"), GameObject.Find(words[i + 1]));
            Engine.Frame(FrameLength);
            Print(Move(GameObject.Find("Player")));
        }
    }

    /// <summary>
    /// The physics engine's part of a contact: each side gets the message for the other.
    /// </summary>
    private static void Touch(GameObject player, GameObject other)
    {
        if (player == null || other == null)
            return;
        Collider2D playerCollider = player.GetComponent<Collider2D>(), otherCollider = other.GetComponent<Collider2D>();
        if (playerCollider.isTrigger || otherCollider.isTrigger)
        {
            player.SendMessage("OnTriggerEnter2D", otherCollider);
            other.SendMessage("OnTriggerEnter2D", playerCollider);
        }
        else
        {
            player.SendMessage("OnCollisionEnter2D", new Collision2D(other));
            other.SendMessage("OnCollisionEnter2D", new Collision2D(player));
        }
    }

    /// <summary>
    /// The body slides by its horizontal velocity, with the points that ride on it; vertical motion,
    /// which needs gravity and contacts, is not simulated.
    /// </summary>
    private static GameObject Move(GameObject player)
    {
        if (player != null)
        {
            Vector3 step = new Vector3(player.GetComponent<Rigidbody2D>().velocity.x * FrameLength, 0f);
            foreach (string name in new[] { "Player", "GroundCheck", "AttackPoint" })
                GameObject.Find(name).transform.position += step;
        }
        return player;
    }

    private static void Print(GameObject player)
    {
        string line = "scene " + SceneManager.GetActiveScene().buildIndex;
        if (player != null)
            line += $" | player {player.transform.position} velocity {player.GetComponent<Rigidbody2D>().velocity} | lives {player.GetComponent<Live>().lives}";
        GameObject enemy = GameObject.Find("Enemy");
        if (enemy != null)
            line += " | enemy " + (enemy.GetComponent<Animator>().GetBool("dead") ? "dead" : enemy.GetComponent<Enemy>().health.ToString());
        Console.WriteLine(line);
    }
}
