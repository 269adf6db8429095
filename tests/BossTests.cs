/*
 * Checks the boss fight's scripts against the scripted engine: each test builds the objects a
 * scene would hold, runs frames of a chosen length and sends messages by name, then reads health,
 * animator parameters, positions and what Find still sees. Boss.dead, Boss.laser_created and
 * Ladder.normal_gravity are static, so they are read and set directly and outlive any one object.
 */
using UnityEngine;
using Xunit;

public class BossTests : SceneTest
{
    /// <summary>
    /// Kept so the death test can reach the inactive original, which Find skips.
    /// </summary>
    private GameObject laser;

    /// <summary>
    /// The boss with its parts, the hand and laser prefabs and the ending, after its first frame.
    /// </summary>
    private Boss BuildBoss()
    {
        GameObject boss = Make("Boss");
        boss.AddComponent<Animator>();
        Boss script = boss.AddComponent<Boss>();
        // Five parts named Part0 to Part4; the death test checks that each is gone.
        GameObject[] objects = new GameObject[5];
        for (int i = 0; i < objects.Length; i++)
            objects[i] = new GameObject("Part" + i);
        GameObject hand = new GameObject("Hand");
        hand.AddComponent<Hand_Movement>();
        // The hand and laser are inactive, so Find misses them; the tests look for copies named
        // with "(Clone)", which the Instantiate used here leaves active.
        hand.SetActive(false);
        laser = Make("Laser", "HurtObject");
        laser.AddComponent<SpriteRenderer>();
        // The field points at the script's own object, so Instantiate redirects it to the clone
        // and the clone's script changes the clone.
        Inspector.Set(laser.AddComponent<Collider_Change>(), "laser", laser);
        laser.SetActive(false);
        Inspector.Set(script, "objects", objects);
        Inspector.Set(script, "hand", hand);
        Inspector.Set(script, "laser", laser);
        Inspector.Set(script, "end", new GameObject("Ending"));
        // One frame runs the boss scripts' Awake and Start before any test sends messages.
        Frames(1);
        return script;
    }

    [Fact]
    public void GateClosesAndWakesTheBossOnceThenLowersGravityAfterItsDeath()
    {
        GameObject gate = Make("Gate");
        SpriteRenderer sprite = gate.AddComponent<SpriteRenderer>();
        Animator boss = new GameObject("Boss").AddComponent<Animator>();
        boss_gate script = gate.AddComponent<boss_gate>();
        Inspector.Set(script, "gate", gate.GetComponent<BoxCollider2D>());
        Inspector.Set(script, "spr", sprite);
        Inspector.Set(script, "animator", boss);
        Frames(1);
        // After the first frame both the gate's sprite and its collider are off; the player's
        // entry turns both on.
        Assert.False(sprite.enabled || gate.GetComponent<Collider2D>().enabled);
        GameObject player = Make("Player", "Player");
        Enter(gate, player);
        Assert.True(sprite.enabled && gate.GetComponent<Collider2D>().enabled);
        Assert.True(boss.GetBool("Awakening"));
        Assert.Equal(0f, Ladder.normal_gravity);
        Boss.dead = true;
        Enter(gate, player);
        // Gravity stays 0 after the first entry and becomes 0.7 only on an entry once Boss.dead is
        // set.
        Assert.Equal(0.7f, Ladder.normal_gravity);
    }

    [Fact]
    public void FireballsHurtTheBossOnlyOnceItAttacks()
    {
        Boss boss = BuildBoss();
        Enter(boss.gameObject, Make("Fireball", "q"));
        // Before Attack a fireball (tag "q") does no damage and stays; after it a hit takes 10,
        // from 100 to 90, and the fireball is gone at once.
        Assert.Equal(100f, boss.health);
        Assert.NotNull(GameObject.Find("Fireball"));
        boss.gameObject.SendMessage("Attack");
        Assert.True(boss.GetComponent<Animator>().GetBool("Attack"));
        Enter(boss.gameObject, GameObject.Find("Fireball"));
        Assert.Equal(90f, boss.health);
        Assert.Null(GameObject.Find("Fireball"));
    }

    [Fact]
    public void BossRegeneratesOnceAtForty()
    {
        Boss boss = BuildBoss();
        boss.gameObject.SendMessage("Attack");
        boss.health = 40f;
        // Health at 40 and one 0.5 s frame set the Health parameter; hits are then ignored,
        // keeping 40, until two more such frames pass.
        Frames(1, 0.5f);
        Animator animator = boss.GetComponent<Animator>();
        Assert.True(animator.GetBool("Health"));
        // The animator takes the trigger when its transition starts; the wait doesn't set it again.
        animator.SetBool("Health", false);
        Enter(boss.gameObject, Make("Fireball", "q"));
        Assert.Equal(40f, boss.health);
        Frames(2, 0.5f);
        Assert.False(animator.GetBool("Health"));
        Enter(boss.gameObject, GameObject.Find("Fireball"));
        Assert.Equal(30f, boss.health);
        boss.gameObject.SendMessage("HealthReg");
        Assert.Equal(100f, boss.health);
        Frames(2, 0.5f);
        // Dropping to 40 again doesn't start a second regeneration: the next hit lowers health
        // from 40 to 30.
        boss.health = 40f;
        Frames(1, 0.5f);
        Enter(boss.gameObject, Make("Fireball", "q"));
        Assert.Equal(30f, boss.health);
    }

    [Fact]
    public void BossAttacksWithAMovingHandAndOneLaserAtATime()
    {
        Boss boss = BuildBoss();
        boss.gameObject.SendMessage("Attack_1");
        GameObject hand = GameObject.Find("Hand(Clone)");
        // Two frames later the hand has moved 0.1 left, from 10.58 to 10.48, with y unchanged.
        AssertAt(10.58f, 44.42f, hand);
        Frames(2);
        AssertAt(10.48f, 44.42f, hand);
        boss.gameObject.SendMessage("Attack_2");
        // Sent twice; the Null check after Dead shows that no second active clone was made, since
        // Find would return it.
        boss.gameObject.SendMessage("Attack_2");
        GameObject shot = GameObject.Find("Laser(Clone)");
        AssertAt(12.4f, 45.6f, shot);
        shot.SendMessage("setLongCollider");
        // The long collider shifts the laser 4.52 left, from 12.4 to 7.88, and widens its box to
        // 2.501938; the default one restores 12.4 and 0.1.
        AssertAt(7.88f, 45.6f, shot);
        Assert.Equal(2.501938f, shot.GetComponent<BoxCollider2D>().size.x);
        shot.SendMessage("setDefaultCollider");
        AssertAt(12.4f, 45.6f, shot);
        Assert.Equal(0.1f, shot.GetComponent<BoxCollider2D>().size.x);
        shot.SendMessage("Disable");
        Assert.False(shot.GetComponent<SpriteRenderer>().enabled || shot.GetComponent<Collider2D>().enabled);
        shot.SendMessage("Enable");
        Assert.True(shot.GetComponent<SpriteRenderer>().enabled && shot.GetComponent<Collider2D>().enabled);
        shot.SendMessage("Dead");
        Assert.Null(GameObject.Find("Laser(Clone)"));
        // Once the laser is dead the flag is cleared, so the next Attack_2 makes a new one.
        Assert.False(Boss.laser_created);
        boss.gameObject.SendMessage("Attack_2");
        Assert.NotNull(GameObject.Find("Laser(Clone)"));
    }

    [Fact]
    public void BossDiesTwoSecondsAfterZeroAndOpensTheEnding()
    {
        Boss boss = BuildBoss();
        GameObject ending = GameObject.Find("Ending");
        // The ending was made active in BuildBoss, so null here means the boss's first frame hid
        // it.
        Assert.Null(ending);
        boss.health = 0f;
        Frames(1, 1f);
        Animator animator = boss.GetComponent<Animator>();
        Assert.True(animator.GetBool("Die"));
        animator.SetBool("Die", false);
        boss.gameObject.SendMessage("Dead");
        AssertAt(26.8f, 47.1f, boss.gameObject);
        Assert.False(laser.GetComponent<SpriteRenderer>().enabled);
        // One second after Dead the boss remains and Boss.dead is still false; after the second it
        // is gone with its parts and the ending shows.
        Frames(1, 1f);
        Assert.NotNull(GameObject.Find("Boss"));
        Assert.False(animator.GetBool("Die") || Boss.dead);
        Frames(1, 1f);
        Assert.Null(GameObject.Find("Boss"));
        Assert.True(Boss.dead);
        Assert.NotNull(GameObject.Find("Ending"));
        for (int i = 0; i < 5; i++)
            Assert.Null(GameObject.Find("Part" + i));
    }
}
