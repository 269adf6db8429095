/*
 * Builds in code the objects of the menu scene and of the first level, filling their script fields
 * by name through Inspector.Set as a scene load would. Build makes the player and its scripts
 * first, then a disabled fireball, the ground, hazards, enemy, end, border and camera, handing
 * each script the objects it refers to. Place and Box are the shared helpers that create a tagged
 * object at a point and give it a sized box collider.
 */
using UnityEngine;

/// <summary>
/// Builds the scenes' objects in code, as loading the scene would, with the Inspector's values.
/// </summary>
public static class Level
{
    /// <summary>
    /// Each layer becomes a mask as 1 &lt;&lt; layer: ground 6 gives 64 and enemy 7 gives 128, the
    /// values handed to the movement and combat scripts.
    /// </summary>
    public const int GroundLayer = 6;
    public const int EnemyLayer = 7;

    public static GameObject Menu()
    {
        GameObject menu = new GameObject("Menu");
        menu.AddComponent<Main_Menu>();
        return menu;
    }

    /// <summary>
    /// The first level: the player, the ground under it, a spike, a checkpoint, an enemy a short
    /// walk to the right, the level's end, a border and the camera.
    /// </summary>
    public static GameObject Build()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        Animator anim = player.AddComponent<Animator>();
        BoxCollider2D body = Box(player, 0.5f, 1f);
        // The box is 0.5 by 1 and raised by half its height, so with the player at y 0 it spans y
        // 0 to 1, standing on the ground's top.
        body.offset = new Vector2(0f, 0.5f);
        Player_Movement movement = player.AddComponent<Player_Movement>();
        // Left inactive, so Find skips it and no frame runs its scripts; the movement script gets
        // this one object under both q and bullet.
        GameObject fireball = new GameObject("Fireball") { tag = "q" };
        fireball.AddComponent<CircleCollider2D>().isTrigger = true;
        Inspector.Set(fireball.AddComponent<Bullet_Movement>(), "player", player);
        fireball.SetActive(false);
        Inspector.Set(movement, "anim", anim);
        // Place gives no parent, so GroundCheck and AttackPoint don't follow the player by
        // themselves; the host's Move shifts them by the player's step each frame.
        Inspector.Set(movement, "groundCheckCollider", Place("GroundCheck", 0f, 0f).transform);
        Inspector.Set(movement, "groundLayer", (LayerMask)(1 << GroundLayer));
        Inspector.Set(movement, "_playerspeed", 5f);
        Inspector.Set(movement, "_jumpf", 10f);
        Inspector.Set(movement, "q", fireball);
        Inspector.Set(movement, "bullet", fireball);
        Inspector.Set(movement, "q_cd", 10f);
        Inspector.Set(movement, "character", player);
        Player_Combat combat = player.AddComponent<Player_Combat>();
        Inspector.Set(combat, "attack_Point", Place("AttackPoint", 0.5f, 0.5f).transform);
        Inspector.Set(combat, "enemy_Layers", (LayerMask)(1 << EnemyLayer));
        player.AddComponent<Combat_Manager>();
        Live live = player.AddComponent<Live>();
        GameObject[] icons = new GameObject[4];
        for (int i = 0; i < icons.Length; i++)
            icons[i] = new GameObject("Life" + i);
        Inspector.Set(live, "lives_image", icons);
        Inspector.Set(live, "character", player);
        // GetComponent finds a Rigidbody2D only if one is already on the player, and Level adds
        // none itself, so this line must stay after the component that brings one in through
        // RequireComponent.
        Inspector.Set(player.AddComponent<Ladder>(), "rb", player.GetComponent<Rigidbody2D>());
        Inspector.Set(player.AddComponent<OneWay_Platform>(), "playerCollider", body);
        player.AddComponent<Player_Teleport>();
        Inspector.Set(movement, "spike", Box(Place("Spike", -5f, 0.25f, "HurtObject"), 0.5f, 0.5f).gameObject);

        // Centred at y -0.5 and 40 by 1, the ground spans x -20 to 20 and y -1 to 0.
        GameObject ground = Place("Ground", 0f, -0.5f, "Ground");
        ground.layer = GroundLayer;
        Box(ground, 40f, 1f);
        GameObject checkpoint = Place("Checkpoint", -3f, 0.5f, "Checkpoint");
        Box(checkpoint, 0.5f, 1f).isTrigger = true;
        checkpoint.AddComponent<Animator>();
        GameObject enemy = Place("Enemy", 3f, 0.5f, "Enemy");
        enemy.layer = EnemyLayer;
        Box(enemy, 1f, 1f);
        enemy.AddComponent<Animator>();
        enemy.AddComponent<Enemy>();
        Box(Place("End", 10f, 0.5f, "end"), 1f, 1f);
        Box(Place("Border", 20f, 0f, "Border"), 1f, 40f);
        camera_follow follow = Place("Main Camera", 0f, 0f, "MainCamera").AddComponent<camera_follow>();
        follow.target = player.transform;
        follow.cameraOffset = new Vector3(0f, 0f, -10f);
        return player;
    }

    private static GameObject Place(string name, float x, float y, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector2(x, y);
        return gameObject;
    }

    private static BoxCollider2D Box(GameObject gameObject, float width, float height)
    {
        BoxCollider2D box = gameObject.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }
}
