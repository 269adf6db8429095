/*
 * Checks the scene objects other than the player: menu, enemy death, lever, timed platform, spear
 * trap, bat, archer and ending. Most objects are assembled inside the test, with their private
 * fields filled by Inspector.Set, and are then run with Frames at a chosen step, so time is frame
 * count times deltaTime. Triggers and collisions are sent as messages, and animation events such
 * as Dead_1 and Attack are sent by name.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void MenuPlaysTheNextSceneAndQuits()
    {
        Main_Menu menu = Level.Menu().GetComponent<Main_Menu>();
        menu.Play();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.False(Application.hasQuit);
        menu.Quit();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void EnemyFallsAfterThreeHitsAndIsRemovedByItsEvents()
    {
        Player();
        GameObject enemy = GameObject.Find("Enemy");
        // Two hits leave dead off. A trigger from an object tagged q counts as the third hit and
        // destroys that object, and two frames later dead is set with the enemy at (3, 0.32).
        enemy.GetComponent<Enemy>().Take_Damage();
        enemy.GetComponent<Enemy>().Take_Damage();
        Frames(1);
        Assert.False(enemy.GetComponent<Animator>().GetBool("dead"));
        Enter(enemy, Make("Fireball", "q"));
        Assert.Null(GameObject.Find("Fireball"));
        Frames(2);
        Assert.True(enemy.GetComponent<Animator>().GetBool("dead"));
        AssertAt(3f, 0.32f, enemy);
        // Dead_1 and Dead_2 are animation events: the first disables the collider and the second
        // removes the enemy.
        enemy.SendMessage("Dead_1");
        Assert.False(enemy.GetComponent<Collider2D>().enabled);
        enemy.SendMessage("Dead_2");
        Assert.Null(GameObject.Find("Enemy"));
    }

    [Fact]
    public void LeverRemovesTheWallOnlyForThePlayer()
    {
        GameObject lever = Make("Lever");
        Inspector.Set(lever.AddComponent<Lever_control>(), "wall", new GameObject("Wall"));
        // Only an entry tagged Player removes the wall; an Enemy-tagged entry leaves it in place.
        Enter(lever, Make("Bat", "Enemy"));
        Assert.NotNull(GameObject.Find("Wall"));
        Enter(lever, Make("Player", "Player"));
        Assert.Null(GameObject.Find("Wall"));
    }

    [Fact]
    public void PlatformDisappearsAfterTwoSecondsAndComesBackTwoLater()
    {
        GameObject platform = new GameObject("Platform");
        platform.SetActive(false);
        Inspector.Set(new GameObject("Timer").AddComponent<Platform_disappear>(), "platform", platform);
        // At 0.5 s frames the inactive platform is on by 0.5 s and still on at 2 s. It is off at
        // 2.5 s and on again at 5 s.
        Frames(1, 0.5f);
        Assert.True(platform.activeSelf);
        Frames(3, 0.5f);
        Assert.True(platform.activeSelf);
        Frames(1, 0.5f);
        Assert.False(platform.activeSelf);
        Frames(5, 0.5f);
        Assert.True(platform.activeSelf);
    }

    [Fact]
    public void SpearExtendsAndRetractsEveryTwoSeconds()
    {
        GameObject trap = Make("Spear");
        trap.AddComponent<Animator>();
        Spear spear = trap.AddComponent<Spear>();
        Inspector.Set(spear, "spear", trap);
        // While x is false, 1.5 s passes with no Spear flag, and the BoxCollider2D keeps its
        // default height of 1.
        Frames(3, 0.5f);
        Assert.False(trap.GetComponent<Animator>().GetBool("Spear"));
        Assert.Equal(1f, trap.GetComponent<BoxCollider2D>().size.y);
        Inspector.Set(spear, "x", true);
        // Counting from setting x, elapsed 0.5 s and 2 s show the spear extended and 2.5 s and 4.5
        // s retracted. At 5 s it is extended again, and each state has its own exact collider
        // height.
        foreach ((int frames, bool extended, float height) in new[] { (1, true, 0.642725f), (3, true, 0.642725f), (1, false, 0.1636325f), (4, false, 0.1636325f), (1, true, 0.642725f) })
        {
            Frames(frames, 0.5f);
            Assert.Equal(extended, trap.GetComponent<Animator>().GetBool("Spear"));
            Assert.Equal(height, trap.GetComponent<BoxCollider2D>().size.y);
        }
    }

    [Fact]
    public void BatDiesOnThePlayerAndTurnsAtMarkers()
    {
        GameObject bat = new GameObject("Bat");
        bat.AddComponent<CircleCollider2D>();
        bat.AddComponent<Animator>();
        bat.AddComponent<Rigidbody2D>();
        bat.AddComponent<Bat_die>();
        Frames(1);
        // bat_left turns the bat to scale (4, 4, 0) and a speed of 3.5 to the right, and bat_right
        // mirrors both. Touching the Player disables its collider and sets Die.
        Enter(bat, Make("Left", "bat_left"));
        Assert.Equal(new Vector3(4f, 4f, 0f), bat.transform.localScale);
        Assert.Equal(3.5f, bat.GetComponent<Rigidbody2D>().velocity.x);
        Enter(bat, Make("Right", "bat_right"));
        Assert.Equal(new Vector3(-4f, 4f, 0f), bat.transform.localScale);
        Assert.Equal(-3.5f, bat.GetComponent<Rigidbody2D>().velocity.x);
        Enter(bat, Make("Player", "Player"));
        Assert.False(bat.GetComponent<Collider2D>().enabled);
        Assert.True(bat.GetComponent<Animator>().GetBool("Die"));
    }

    [Fact]
    public void ArcherAttacksThePlayerWithArrowsThatFlyToABorder()
    {
        foreach ((Type flight, float step) in new[] { (typeof(Archer_left), -0.5f), (typeof(Archer_right), 0.5f) })
        {
            // Both arrow flight types run inside one test, so each pass resets the engine itself
            // to start from a fresh scene.
            Engine.Reset();
            GameObject arrow = new GameObject("Arrow");
            arrow.AddComponent(flight);
            arrow.SetActive(false);
            GameObject archer = new GameObject("Archer");
            archer.transform.position = new Vector2(2f, 1f);
            archer.AddComponent<Animator>();
            Inspector.Set(archer.AddComponent<Archer>(), "arrow", arrow);
            GameObject hitbox = Make("Hitbox");
            Inspector.Set(hitbox.AddComponent<Archer_hitbox>(), "archer", archer);
            Frames(1);
            Enter(hitbox, Make("Player", "Player"));
            Assert.True(archer.GetComponent<Animator>().GetBool("Attack"));
            // The inactive arrow is the template that Attack clones. The clone starts at the
            // archer's (2, 1) and moves one step per 0.1 s frame, left for Archer_left and right
            // for Archer_right, until a Border collision destroys it.
            archer.SendMessage("Attack");
            GameObject shot = GameObject.Find("Arrow(Clone)");
            AssertAt(2f, 1f, shot);
            Frames(1);
            AssertAt(2f + step, 1f, shot);
            Collide(shot, Make("Border", "Border"));
            Assert.Null(GameObject.Find("Arrow(Clone)"));
        }
    }

    [Fact]
    public void EndingPlaysItsStagesEveryThreeSecondsThenMoves()
    {
        GameObject ending = new GameObject("End");
        Animator animator = ending.AddComponent<Animator>();
        ending.AddComponent<End>();
        // With 3 s frames, no stage is set after the first frame. Each later frame sets stage 2, 3
        // and 4 in turn, and the object ends at (-1.56, -0.32).
        Frames(1, 3f);
        foreach (string stage in new[] { "2", "3", "4" })
        {
            Assert.False(animator.GetBool(stage));
            Frames(1, 3f);
            Assert.True(animator.GetBool(stage));
        }
        AssertAt(-1.56f, -0.32f, ending);
    }
}
