/*
 * Exercises the player's movement, jumping, lives, combat and level interactions in the level that
 * Level.Build makes. Each test takes the scene from Player(), which builds it and runs one 0.1 s
 * frame. The test then drives input through Input.SetAxis and Press and runs more 0.1 s frames.
 * Physics contacts are sent by hand as collision and trigger messages through Collide and Enter.
 * Assertions read back Rigidbody2D velocity, transform scale and position, Animator parameters and
 * objects found by name. Frame counts in the assertions are therefore time at 0.1 s per frame, and
 * each Press runs one frame of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void RunningSetsVelocityFacingAndAnimation()
    {
        GameObject player = Player();
        Animator anim = player.GetComponent<Animator>();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // Facing is read from the sign of localScale.x and the run state from the PlayerAnim
        // integer. A full right axis gives velocity 5, scale 1 and PlayerAnim 0, a full left axis
        // gives -5 and -1, and a zero axis stops the body and sets PlayerAnim 2.
        Input.SetAxis("Horizontal", 1f);
        Frames(1);
        Assert.Equal(5f, body.velocity.x);
        Assert.Equal(1f, player.transform.localScale.x);
        Assert.Equal(0, anim.GetInteger("PlayerAnim"));
        Input.SetAxis("Horizontal", -1f);
        Frames(1);
        Assert.Equal(-5f, body.velocity.x);
        Assert.Equal(-1f, player.transform.localScale.x);
        Input.SetAxis("Horizontal", 0f);
        Frames(1);
        Assert.Equal(0f, body.velocity.x);
        Assert.Equal(2, anim.GetInteger("PlayerAnim"));
    }

    [Fact]
    public void JumpSetsVelocityAndHoldsJumpFor02Seconds()
    {
        GameObject player = Player();
        // Press runs one frame, so the jump flag is checked right after the press frame and again
        // one 0.1 s frame later. It is expected gone after the third frame, which is a 0.2 s hold.
        Press("Jump");
        Assert.Equal(10f, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(player.GetComponent<Animator>().GetBool("jump"));
        Frames(1);
        Assert.True(player.GetComponent<Animator>().GetBool("jump"));
        Frames(1);
        Assert.False(player.GetComponent<Animator>().GetBool("jump"));
    }

    [Fact]
    public void TwoJumpsUntilGroundOrOneWayPlatformGivesThemBack()
    {
        GameObject player = Player();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // Each pass uses up both jumps, once through the Jump button and once through W. It then
        // checks that a third press leaves the zeroed velocity at 0, and landing on the tagged
        // object restores the jumps.
        foreach (string tag in new[] { "Ground", "OneWayPlatform" })
        {
            Press("Jump");
            // Velocity is zeroed between presses so each assertion sees only the impulse of the
            // press just made.
            body.velocity = new Vector2(0f, 0f);
            Press(KeyCode.W);
            Assert.Equal(10f, body.velocity.y);
            body.velocity = new Vector2(0f, 0f);
            Press("Jump");
            Assert.Equal(0f, body.velocity.y);
            Collide(player, Make(tag, tag));
        }
        // After the last landing, W jumps again with the full 10 upward.
        Press(KeyCode.W);
        Assert.Equal(10f, body.velocity.y);
    }

    [Fact]
    public void FallFollowsTheGroundCheckAfterTheJumpWindow()
    {
        GameObject player = Player();
        Animator anim = player.GetComponent<Animator>();
        GameObject groundCheck = GameObject.Find("GroundCheck");
        Assert.False(anim.GetBool("fall"));
        // A GroundCheck at y 0.3 leaves the player airborne and one at 0.15 grounds it. Fall stays
        // off through the press frame and two more frames, and only the third frame after the jump
        // turns it on.
        groundCheck.transform.position = new Vector2(0f, 0.3f);
        Press("Jump");
        Frames(2);
        Assert.False(anim.GetBool("fall"));
        Frames(1);
        Assert.True(anim.GetBool("fall"));
        groundCheck.transform.position = new Vector2(0f, 0.15f);
        Frames(1);
        Assert.False(anim.GetBool("fall"));
    }

    [Fact]
    public void CheckpointStoresRespawnAndRefillsLivesAndDeadlyObjectsSendBack()
    {
        GameObject player = Player();
        GameObject checkpoint = GameObject.Find("Checkpoint");
        // Starting at one life shows the checkpoint refilling to 3. The position at entry, (-3,
        // 0), is where the DeadlyObject-tagged lava sends the player back to from (6, 2).
        player.GetComponent<Live>().lives = 1;
        player.transform.position = new Vector2(-3f, 0f);
        Enter(player, checkpoint);
        Assert.True(checkpoint.GetComponent<Animator>().GetBool("open"));
        Assert.Equal(3, player.GetComponent<Live>().lives);
        player.transform.position = new Vector2(6f, 2f);
        Collide(player, Make("Lava", "DeadlyObject"));
        AssertAt(-3f, 0f, player);
    }

    [Fact]
    public void HurtObjectsCostALifeAndAreDestroyed()
    {
        GameObject player = Player();
        // Spike, from the built level, is hit by collision and Laser by trigger. Each costs one
        // life starting from 3 and is destroyed. The laser hit also clears Boss.laser_created,
        // which is set beforehand so the reset can be seen.
        Collide(player, GameObject.Find("Spike"));
        Assert.Null(GameObject.Find("Spike"));
        Assert.Equal(2, player.GetComponent<Live>().lives);
        GameObject laser = Make("Laser", "HurtObject");
        Boss.laser_created = true;
        Enter(player, laser);
        Assert.Null(GameObject.Find("Laser"));
        Assert.Equal(1, player.GetComponent<Live>().lives);
        Assert.False(Boss.laser_created);
    }

    [Fact]
    public void EndLoadsTheNextScene()
    {
        // Touching End switches the active scene to build index 1, and the level's Player is gone
        // along with the old scene.
        Collide(Player(), GameObject.Find("End"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Null(GameObject.Find("Player"));
    }

    [Fact]
    public void LivesShowOneIconAndRespawnAtZero()
    {
        GameObject player = Player();
        Live live = player.GetComponent<Live>();
        // Among Life0 to Life3, only the icon whose index equals the current lives exists, so 3
        // shows Life3 and 0 shows Life0.
        foreach (int lives in new[] { 3, 2, 1, 0 })
        {
            live.lives = lives;
            Frames(1);
            for (int i = 0; i < 4; i++)
                Assert.Equal(i == lives, GameObject.Find("Life" + i) != null);
        }
        Assert.True(player.GetComponent<Animator>().GetBool("Die"));
        player.transform.position = new Vector2(4f, 1f);
        // Counting the loop's frame at zero lives, fifteen 0.1 s frames leave the moved player at
        // (4, 1). The sixteenth respawns it at (0, 0) with 3 lives and Die cleared.
        Frames(14);
        AssertAt(4f, 1f, player);
        Frames(1);
        AssertAt(0f, 0f, player);
        Assert.Equal(3, live.lives);
        Assert.False(player.GetComponent<Animator>().GetBool("Die"));
    }

    [Fact]
    public void FireballWaitsForTheCooldownInFrames()
    {
        Player();
        // Counting Player's frame, Q on the seventh frame fires nothing. Q on the twelfth frame
        // spawns Fireball(Clone) and sets the Fireball animator flag.
        Frames(5);
        Press(KeyCode.Q);
        Assert.Null(GameObject.Find("Fireball(Clone)"));
        Frames(4);
        Press(KeyCode.Q);
        Assert.NotNull(GameObject.Find("Fireball(Clone)"));
        Assert.True(GameObject.Find("Player").GetComponent<Animator>().GetBool("Fireball"));
    }

    [Fact]
    public void FireballFliesTheWayThePlayerFacedAtLaunchUntilABorder()
    {
        GameObject player = Player();
        player.transform.position = new Vector2(1f, 0f);
        // A negative x scale faces the player left at launch. The clone starts at the player's (1,
        // 0) and moves 0.65 left per 0.1 s frame, reaching -0.3 after two frames. It keeps going
        // left to -0.95 after the player turns right, so its direction is fixed at spawn.
        player.transform.localScale = new Vector3(-1f, 1f, 1f);
        Frames(10);
        Press(KeyCode.Q);
        GameObject fireball = GameObject.Find("Fireball(Clone)");
        AssertAt(1f, 0f, fireball);
        Frames(2);
        AssertAt(-0.3f, 0f, fireball);
        player.transform.localScale = new Vector3(1f, 1f, 1f);
        Frames(1);
        AssertAt(-0.95f, 0f, fireball);
        Collide(fireball, GameObject.Find("Border"));
        Assert.Null(GameObject.Find("Fireball(Clone)"));
    }

    [Fact]
    public void ClickHitsOnlyEnemiesInRange()
    {
        Player();
        Enemy enemy = GameObject.Find("Enemy").GetComponent<Enemy>();
        // A second enemy of the same name and an untagged collider on the enemy layer, in range.
        GameObject twin = Make("Enemy", "Enemy"), wall = Make("Wall");
        twin.layer = wall.layer = Level.EnemyLayer;
        twin.AddComponent<Enemy>();
        // Mouse button 0 is the attack click. The first click leaves the twin at 20 and the
        // scene's Enemy at 30. Moving AttackPoint to (2.1, 0.5) brings that enemy into range, and
        // the next click takes it to 20.
        Press(0);
        Assert.Equal(20, twin.GetComponent<Enemy>().health);
        Assert.Equal(30, enemy.health);
        GameObject.Find("AttackPoint").transform.position = new Vector2(2.1f, 0.5f);
        Press(0);
        Assert.Equal(20, enemy.health);
    }

    [Fact]
    public void ComboAdvancesOneStageAClick()
    {
        GameObject player = Player();
        Animator anim = player.GetComponent<Animator>();
        // The state machine behaviours are invoked by hand with a default AnimatorStateInfo and
        // layer 0, so each call is one state callback run on demand.
        AnimatorStateInfo state = new AnimatorStateInfo();
        Press(0);
        // After the first click canReceiveInput is false on the shared Combat_Manager.instance.
        // After a second click, idle_Behaviour's update sets Attack_1.
        Assert.False(Combat_Manager.instance.canReceiveInput);
        Press(0);
        new idle_Behaviour().OnStateUpdate(anim, state, 0);
        Assert.True(anim.GetBool("Attack_1"));
        // Each transition advances only when a click arrives between its updates. Without one the
        // next attack flag stays off; with one it turns on and inputReceived is cleared, so one
        // click advances one stage.
        foreach ((StateMachineBehaviour transition, string attack) in new[] { (new Transition_One(), "Attack_2"), ((StateMachineBehaviour)new Transition_Two(), "Attack_3") })
        {
            transition.OnStateEnter(anim, state, 0);
            transition.OnStateUpdate(anim, state, 0);
            Assert.False(anim.GetBool(attack));
            Press(0);
            transition.OnStateUpdate(anim, state, 0);
            Assert.True(anim.GetBool(attack));
            Assert.False(Combat_Manager.instance.inputReceived);
        }
    }

    [Fact]
    public void LadderClimbsWithoutGravityUntilLeft()
    {
        GameObject player = Player();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        GameObject ladder = Make("Ladder", "Ladder");
        // Gravity starts at 3.5. On the ladder with half vertical input it drops to 0 and the body
        // climbs at 4, and leaving the trigger restores 3.5.
        Assert.Equal(3.5f, body.gravityScale);
        Enter(player, ladder);
        Input.SetAxis("Vertical", 0.5f);
        Frames(2);
        Assert.Equal(0f, body.gravityScale);
        Assert.Equal(4f, body.velocity.y);
        Enter(player, ladder, "OnTriggerExit2D");
        Frames(1);
        Assert.Equal(3.5f, body.gravityScale);
    }

    [Fact]
    public void DownDropsThroughAOneWayPlatformForHalfASecond()
    {
        GameObject player = Player();
        GameObject platform = Make("Platform", "OneWayPlatform");
        Collider2D playerCollider = player.GetComponent<Collider2D>(), platformCollider = platform.GetComponent<Collider2D>();
        Collide(player, platform);
        // Holding S for five 0.1 s frames, half a second, keeps the player and platform colliders
        // ignoring each other, and the next frame restores collision. After OnCollisionExit2D,
        // DownArrow no longer starts a drop.
        Press(KeyCode.S, 5);
        Assert.True(Physics2D.GetIgnoreCollision(playerCollider, platformCollider));
        Frames(1);
        Assert.False(Physics2D.GetIgnoreCollision(playerCollider, platformCollider));
        player.SendMessage("OnCollisionExit2D", new Collision2D(platform));
        Press(KeyCode.DownArrow);
        Assert.False(Physics2D.GetIgnoreCollision(playerCollider, platformCollider));
    }

    [Fact]
    public void TeleporterMovesThePlayerOnlyWhileInside()
    {
        GameObject player = Player();
        GameObject teleporter = Make("Teleporter", "Teleporter");
        // Inspector.Set fills the private destination field. T moves the player there only between
        // trigger enter and exit.
        Inspector.Set(teleporter.AddComponent<Teleporter>(), "destination", Make("Destination").transform);
        GameObject.Find("Destination").transform.position = new Vector2(7f, 3f);
        Enter(player, teleporter);
        Press(KeyCode.T);
        AssertAt(7f, 3f, player);
        Enter(player, teleporter, "OnTriggerExit2D");
        player.transform.position = new Vector2(0f, 0f);
        Press(KeyCode.T);
        AssertAt(0f, 0f, player);
    }

    [Fact]
    public void CameraFollowsTheTargetWithItsOffset()
    {
        GameObject player = Player();
        // After one frame the camera copies the target's x and y and keeps a z of -10.
        player.transform.position = new Vector2(4f, 2f);
        Frames(1);
        Assert.Equal(new Vector3(4f, 2f, -10f), GameObject.Find("Main Camera").transform.position);
    }
}
