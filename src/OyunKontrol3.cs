/*
 * Runs one level's enemy spawning as a timed coroutine and keeps the on-screen score. Start shows
 * the score and launches Level1. Level1 runs fireball bursts, then ship waves gated by score
 * thresholds, then a boss phase of warning markers followed by lethal objects, and finally an
 * endless mixed wave. ScoreArttir adds to the score that both the label and the gated waves read.
 * OyunBitti sets a flag that the coroutine checks after its waits, and it then stops spawning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OyunKontrol3 : MonoBehaviour
{
    public GameObject fireball;
    public GameObject ship;
    public GameObject bosskil;
    /// <summary>
    /// Set only by OyunBitti and never cleared in this class; once it is true, Level1 leaves at its
    /// next check.
    /// </summary>
    private bool Oyunbittikontrol;
    public GameObject attention;
    public Text text;
    /// <summary>
    /// Only the y component is read: spawn heights are drawn from -vkt.y to vkt.y, so y = 4 gives
    /// heights between -4 and 4.
    /// </summary>
    public Vector3 vkt;
    /// <summary>
    /// Written by ScoreArttir and compared against 500 and 1000 by the ship waves.
    /// </summary>
    private int score;

    // Start is called before the first frame update
    void Start()
    {
        // An int field starts at 0, so the label reads "Score=0" even though the reset comes on
        // the next line.
        text.text = "Score=" + score;
        score = 0;
        // The coroutine runs alongside the frame loop, and Unity stops it if this component's
        // object is destroyed or deactivated.
        StartCoroutine(Level1());
    }

    IEnumerator Level1()
    {
        // Boss lanes share x = -10 and z = 10; each boss pattern uses five of these nine heights.
        Vector3 atesnokta1 = new Vector3(-10f, 4f, 10f);
        Vector3 atesnokta2 = new Vector3(-10f, 2f, 10f);
        Vector3 atesnokta3 = new Vector3(-10f, -3f, 10f);
        Vector3 atesnokta4 = new Vector3(-10f, -5f, 10f);
        Vector3 atesnokta5 = new Vector3(-10f, -7f, 10f);
        Vector3 atesnokta6 = new Vector3(-10f, 1f, 10f);
        Vector3 atesnokta7 = new Vector3(-10f, -1f, 10f);
        Vector3 atesnokta8 = new Vector3(-10f, 3f, 10f);
        Vector3 atesnokta9 = new Vector3(-10f, 5f, 10f);

        // Gives the player one second before the first spawn.
        yield return new WaitForSeconds(1);
        // Inner breaks leave only their own loop, which is why each wave is followed by its own
        // flag check that leaves this loop.
        while (!Oyunbittikontrol)
        {
            //BİRİNCİ SALDIRI////////////////////////////////////////
            for (int i = 0; i < 10; i++)
            {
                // Enemies enter at x = 14, z = -13 at a random height within the vkt.y band.
                Vector3 yukari = new Vector3(14f, Random.Range(-vkt.y, vkt.y), -13);

                Instantiate(fireball, yukari, fireball.transform.rotation);
                yield return new WaitForSeconds(0.5f);
                // The check follows the wait, so nothing more spawns once the flag has been set
                // during that half second.
                if (Oyunbittikontrol) break;
            }

            if (Oyunbittikontrol) break;
            yield return new WaitForSeconds(0.5f);
            if (Oyunbittikontrol) break;

            //İKİNCİ SALDIRI////////////////////////////////////////
            for (int i = 0; i < 15; i++)
            {
                Vector3 yukari = new Vector3(14f, Random.Range(-vkt.y, vkt.y), -13);

                Instantiate(fireball, yukari, fireball.transform.rotation);
                yield return new WaitForSeconds(0.5f);
                if (Oyunbittikontrol) break;
            }
            if (Oyunbittikontrol) break;

            //ARA SALDIRI 1////////////////////////////////////////
            while (!Oyunbittikontrol && score < 500)
            {
                // One ship every 2 seconds until the score reaches 500. If the score is already at
                // 500 or more, this wave is skipped, and a threshold crossed mid-wait is noticed
                // only after that wait.
                Vector3 yukari1 = new Vector3(14f, Random.Range(-vkt.y, vkt.y), -13);

                Instantiate(ship, yukari1, ship.transform.rotation);
                yield return new WaitForSeconds(2f);
                if (Oyunbittikontrol) break;
            }
            if (Oyunbittikontrol) break;

            //ARA SALDIRI 2///////////////////////////////////////// 
            while (!Oyunbittikontrol && score < 1000)
            {
                // A ship and a fireball at independent random heights every 2 seconds, until the
                // score reaches 1000.
                Vector3 yukari1 = new Vector3(14f, Random.Range(-vkt.y, vkt.y), -13);

                Instantiate(ship, yukari1, ship.transform.rotation);
                Vector3 yukari2 = new Vector3(14f, Random.Range(-vkt.y, vkt.y), -13);

                Instantiate(fireball, yukari2, fireball.transform.rotation);
                yield return new WaitForSeconds(2f);
                if (Oyunbittikontrol) break;
            }
            if (Oyunbittikontrol) break;

            //BOSS SALDRISI////////////////////////////////////////
            yield return new WaitForSeconds(3);
            if (Oyunbittikontrol) break;
            for (int i = 0; i < 3; i++)
            {
                // The integer overload excludes the upper bound, so this picks one of cases 1 to
                // 4. Case 1 uses heights 4, 2, -3, -5 and -7.
                switch (Random.Range(1, 5))
                {
                    case 1:
                        // Warnings last 1 second and the lethal objects follow at 1.4 seconds,
                        // leaving a 0.4-second gap with no marker. Case 4 waits 2 seconds, so its
                        // gap is 1 second.
                        GameObject Uyari11 = Instantiate(attention, atesnokta1, attention.transform.rotation);
                        Destroy(Uyari11, 1);

                        GameObject Uyari12 = Instantiate(attention, atesnokta2, attention.transform.rotation);
                        Destroy(Uyari12, 1);

                        GameObject Uyari13 = Instantiate(attention, atesnokta3, attention.transform.rotation);
                        Destroy(Uyari13, 1);

                        GameObject Uyari14 = Instantiate(attention, atesnokta4, attention.transform.rotation);
                        Destroy(Uyari14, 1);

                        GameObject Uyari15 = Instantiate(attention, atesnokta5, attention.transform.rotation);
                        Destroy(Uyari15, 1);

                        yield return new WaitForSeconds(1.4f);
                        // This break leaves only the switch, so no lethal objects appear for this
                        // volley.
                        if (Oyunbittikontrol) break;

                        // Lethal objects spawn on the warned lanes and each is destroyed after 2
                        // seconds.
                        GameObject killobje11 = Instantiate(bosskil, atesnokta1, bosskil.transform.rotation);
                        Destroy(killobje11, 2);

                        GameObject killobje12 = Instantiate(bosskil, atesnokta2, bosskil.transform.rotation);
                        Destroy(killobje12, 2);

                        GameObject killobje13 = Instantiate(bosskil, atesnokta3, bosskil.transform.rotation);
                        Destroy(killobje13, 2);

                        GameObject killobje14 = Instantiate(bosskil, atesnokta4, bosskil.transform.rotation);
                        Destroy(killobje14, 2);

                        GameObject killobje15 = Instantiate(bosskil, atesnokta5, bosskil.transform.rotation);
                        Destroy(killobje15, 2);
                        // No wait follows, so the next volley's warnings appear at once while
                        // these lethal objects still exist.
                        break;

                    case 2:
                        // Case 2 uses heights 1, -1, -3, -5 and -7.
                        GameObject Uyari21 = Instantiate(attention, atesnokta6, attention.transform.rotation);
                        Destroy(Uyari21, 1);

                        GameObject Uyari22 = Instantiate(attention, atesnokta7, attention.transform.rotation);
                        Destroy(Uyari22, 1);

                        GameObject Uyari23 = Instantiate(attention, atesnokta3, attention.transform.rotation);
                        Destroy(Uyari23, 1);

                        GameObject Uyari24 = Instantiate(attention, atesnokta4, attention.transform.rotation);
                        Destroy(Uyari24, 1);

                        GameObject Uyari25 = Instantiate(attention, atesnokta5, attention.transform.rotation);
                        Destroy(Uyari25, 1);

                        yield return new WaitForSeconds(1.4f);
                        if (Oyunbittikontrol) break;

                        GameObject killobje21 = Instantiate(bosskil, atesnokta6, bosskil.transform.rotation);
                        Destroy(killobje21, 2);

                        GameObject killobje22 = Instantiate(bosskil, atesnokta7, bosskil.transform.rotation);
                        Destroy(killobje22, 2);

                        GameObject killobje23 = Instantiate(bosskil, atesnokta3, bosskil.transform.rotation);
                        Destroy(killobje23, 2);

                        GameObject killobje24 = Instantiate(bosskil, atesnokta4, bosskil.transform.rotation);
                        Destroy(killobje24, 2);

                        GameObject killobje25 = Instantiate(bosskil, atesnokta5, bosskil.transform.rotation);
                        Destroy(killobje25, 2);
                        break;

                    case 3:
                        // Case 3 uses heights 5, 1, -1, -3 and -5.
                        GameObject Uyari31 = Instantiate(attention, atesnokta9, attention.transform.rotation);
                        Destroy(Uyari31, 1);

                        GameObject Uyari32 = Instantiate(attention, atesnokta6, attention.transform.rotation);
                        Destroy(Uyari32, 1);

                        GameObject Uyari33 = Instantiate(attention, atesnokta7, attention.transform.rotation);
                        Destroy(Uyari33, 1);

                        GameObject Uyari34 = Instantiate(attention, atesnokta3, attention.transform.rotation);
                        Destroy(Uyari34, 1);

                        GameObject Uyari35 = Instantiate(attention, atesnokta4, attention.transform.rotation);
                        Destroy(Uyari35, 1);

                        yield return new WaitForSeconds(1.4f);
                        if (Oyunbittikontrol) break;

                        GameObject killobje31 = Instantiate(bosskil, atesnokta9, bosskil.transform.rotation);
                        Destroy(killobje31, 2);

                        GameObject killobje32 = Instantiate(bosskil, atesnokta6, bosskil.transform.rotation);
                        Destroy(killobje32, 2);

                        GameObject killobje33 = Instantiate(bosskil, atesnokta7, bosskil.transform.rotation);
                        Destroy(killobje33, 2);

                        GameObject killobje34 = Instantiate(bosskil, atesnokta3, bosskil.transform.rotation);
                        Destroy(killobje34, 2);

                        GameObject killobje35 = Instantiate(bosskil, atesnokta4, bosskil.transform.rotation);
                        Destroy(killobje35, 2);
                        break;

                    case 4:
                        // Case 4 uses heights 5, 3, 1, -3 and -5.
                        GameObject Uyari41 = Instantiate(attention, atesnokta9, attention.transform.rotation);
                        Destroy(Uyari41, 1);

                        GameObject Uyari42 = Instantiate(attention, atesnokta8, attention.transform.rotation);
                        Destroy(Uyari42, 1);

                        GameObject Uyari43 = Instantiate(attention, atesnokta6, attention.transform.rotation);
                        Destroy(Uyari43, 1);

                        GameObject Uyari44 = Instantiate(attention, atesnokta3, attention.transform.rotation);
                        Destroy(Uyari44, 1);

                        GameObject Uyari45 = Instantiate(attention, atesnokta4, attention.transform.rotation);
                        Destroy(Uyari45, 1);

                        yield return new WaitForSeconds(2f);
                        if (Oyunbittikontrol) break;

                        GameObject killobje41 = Instantiate(bosskil, atesnokta9, bosskil.transform.rotation);
                        Destroy(killobje41, 2);

                        GameObject killobje42 = Instantiate(bosskil, atesnokta8, bosskil.transform.rotation);
                        Destroy(killobje42, 2);

                        GameObject killobje43 = Instantiate(bosskil, atesnokta6, bosskil.transform.rotation);
                        Destroy(killobje43, 2);

                        GameObject killobje44 = Instantiate(bosskil, atesnokta3, bosskil.transform.rotation);
                        Destroy(killobje44, 2);

                        GameObject killobje45 = Instantiate(bosskil, atesnokta4, bosskil.transform.rotation);
                        Destroy(killobje45, 2);
                        break;
                }
                // Leaves only the volley loop; the check after the next wait leaves the outer loop.
                if (Oyunbittikontrol) break;
            }

            // The last volley's lethal objects spawn without a wait, so this pause starts while
            // they are still in place.
            yield return new WaitForSeconds(3);
            if (Oyunbittikontrol) break;
            // This wave has no exit other than the flag. A ship and a fireball spawn every 2
            // seconds until the game ends, so the outer loop never makes a second pass.
            do
            {

                Vector3 yukari1 = new Vector3(14f, Random.Range(-vkt.y, vkt.y), -13);

                Instantiate(ship, yukari1, ship.transform.rotation);
                Vector3 yukari2 = new Vector3(14f, Random.Range(-vkt.y, vkt.y), -13);

                Instantiate(fireball, yukari2, fireball.transform.rotation);
                yield return new WaitForSeconds(2f);
            }
            while (!Oyunbittikontrol);
            if (Oyunbittikontrol) break;
        }
    }

    /// <summary>
    /// Adds gelenscore with no bounds, so a negative value lowers the score. The label updates at
    /// once, but the ship waves see the new total only at their next condition check.
    /// </summary>
    public void ScoreArttir(int gelenscore)
    {
        score = score + gelenscore;
        text.text = "Score=" + score;
    }
    /// <summary>
    /// Only raises the flag. Spawned objects remain, and the coroutine reacts after its current
    /// wait finishes.
    /// </summary>
    public void OyunBitti()
    {
        Oyunbittikontrol = true;
    }
}
