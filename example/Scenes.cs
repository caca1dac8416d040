// Builds the game's two scenes from the src/ scripts, in place of the engine's scene files.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes that Host.Start and SceneManager.LoadScene load by name; each build runs
/// anew on every load, so every load starts from fresh objects and prefabs.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.AddScene("AnaMenu", AnaMenu);
        Host.AddScene("level 1", Level1);
    }

    static void AnaMenu()
    {
        new GameObject("Menu").AddComponent<anamenukontrol>();
        new GameObject("Background").AddComponent<bgsc>().speed = 2;
    }

    static void Level1()
    {
        // Prefabs are kept out of Host.Scene, so they never get Start or Update and never touch a
        // collider; only their Instantiate copies play.
        GameObject explosion = Host.Prefab("explosion");
        GameObject attention = Host.Prefab("attention");
        GameObject gameOver = Host.Prefab("GAME OVER");
        gameOver.AddComponent<Text>().text = "GAME OVER";
        GameObject laser = Host.Prefab("laser");
        laser.tag = "kursun";
        // A 40 by 0.5 box, so a laser copy covers a long, thin band at the height it is placed.
        laser.AddComponent<BoxCollider>().size = new Vector3(40, 0.5f, 1);
        GameObject enemyShot = Body(Host.Prefab("enemy shot"), "kursun", 0.3f);
        enemyShot.AddComponent<tarafsizdusman>().hiz = 10;
        GameObject fireball = Body(Host.Prefab("fireball"), "fireball", 1);
        fireball.AddComponent<tarafsizdusman>().hiz = 7;
        GameObject ship = Body(Host.Prefab("ship"), "dusman", 1);
        dusman guns = ship.AddComponent<dusman>();
        guns.hiz = 3;
        guns.obj = enemyShot;
        // This field points at the prefab's own transform; Host.Copy maps such fields to the
        // copy's transform, so each ship clone refers to its own position.
        guns.obj1 = ship.transform;
        destroy hull = ship.AddComponent<destroy>();
        hull.Patlama = explosion;
        hull.Patlama1 = ship.transform;
        GameObject shot = Body(Host.Prefab("shot"), "kursun1", 0.3f);
        // A turn of −90° about z makes the shot's transform.up come out as +x.
        shot.transform.rotation = Quaternion.AngleAxis(-90, new Vector3(0, 0, 1));
        shot.AddComponent<ciukont>().hiz = 15;

        GameObject score = new GameObject("Score");
        // The Score Animator starts disabled; the tests expect it to be on once the game is over.
        score.AddComponent<Animator>().enabled = false;
        GameObject music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        // Tagged so that GameObject.FindGameObjectWithTag("Oyunkont") returns this object while it
        // is alive.
        OyunKontrol kontrol = new GameObject("OyunKontrol") { tag = "Oyunkont" }.AddComponent<OyunKontrol>();
        kontrol.fireball = fireball;
        kontrol.ship = ship;
        kontrol.bosskil = laser;
        kontrol.attention = attention;
        kontrol.text = score.AddComponent<Text>();
        kontrol.vkt = new Vector3(0, 4, 0);
        kontrol.xd = music;
        kontrol.text1 = gameOver;

        GameObject player = Body(At("Player", -6, 0), "Untagged", 1);
        PlayerKontrol controls = player.AddComponent<PlayerKontrol>();
        controls.karakterhiz = 10;
        controls.minX = -8;
        controls.maxX = 8;
        controls.minY = -4.5f;
        controls.maxY = 4.5f;
        controls.ciu = shot;
        controls.ciuloc = player.transform;
        destryo1 hit = player.AddComponent<destryo1>();
        hit.gm = explosion;
        hit.gm1 = player.transform;

        GameObject bounds = At("Bounds", 1, 0);
        // The bounds box spans x from −15 to 17 around its centre of 1. A body of side 1 overlaps
        // it while |x − 1| × 2 < 33, so it stops touching once its x reaches 17.5.
        bounds.AddComponent<BoxCollider>().size = new Vector3(32, 20, 40);
        bounds.AddComponent<sinirlar>();
        new GameObject("Background").AddComponent<bgsc>().speed = 2;
        new GameObject("Parallax").AddComponent<parallax>().speed = 1;
        GameObject stars = new GameObject("Stars");
        stars.AddComponent<MeshRenderer>().sharedMaterial = new Material();
        stars.AddComponent<scroll>().scrollhiz = 0.1f;
        Body(At("Raven", -12, 3), "Untagged", 1).AddComponent<raven>().hiz = 7;
        At("Boss", 0, 6).AddComponent<bossmove>();
        GameObject drifter = At("Drifter", 0, -2);
        drifter.AddComponent<Rigidbody>();
        drifter.AddComponent<NewBehaviourScript>();
        dusmanmove spawner = new GameObject("Spawner").AddComponent<dusmanmove>();
        spawner.fireball = fireball;
        spawner.ship = ship;
        new GameObject("HUD").AddComponent<hearthandscore>();
    }

    static GameObject At(string name, float x, float y)
    {
        GameObject g = new GameObject(name);
        // Objects are placed at z 10, inside the z range of the bounds box, since the host
        // compares boxes on all three axes.
        g.transform.position = new Vector3(x, y, 10);
        return g;
    }

    /// <summary>Tags an object and gives it a cube collider of the given side and a Rigidbody.</summary>
    static GameObject Body(GameObject g, string tag, float side)
    {
        g.tag = tag;
        // A cube of side `side`: a side of 0.3 gives a box that reaches 0.15 from the centre on
        // each axis.
        g.AddComponent<BoxCollider>().size = new Vector3(side, side, side);
        g.AddComponent<Rigidbody>();
        return g;
    }
}
