/*
 * Runs the level through one coroutine started in Start, which spawns fireballs, ships and rows of
 * warnings followed by hazards in fixed phases, checking the Oyunbittikontrol flag after every
 * wait. Other scripts drive it from outside. ScoreArttir adds points and refreshes the score text,
 * and the score decides when the two ship phases end. OyunBitti sets the flag, starts the score
 * text's animator, mutes the audio on xd and spawns text1. Update loads the AnaMenu scene whenever
 * Space is pressed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OyunKontrol : MonoBehaviour
{


    /// <summary>
    /// Prefab spawned at x = 12, z = 10 at a random height, alone in the opening waves and next to
    /// ships in later phases.
    /// </summary>
    public GameObject fireball;
    public GameObject ship;
    public GameObject bosskil;
    /// <summary>
    /// Warning marker shown for 1 s on each row where a bosskil hazard is about to appear.
    /// </summary>
    public GameObject attention;
    public Text text;
    /// <summary>
    /// Only y is read: spawn heights are drawn from -vkt.y to vkt.y, so with y = 4 objects appear
    /// anywhere between -4 and 4.
    /// </summary>
    public Vector3 vkt;
    public GameObject sOyunKontrol;
    private tarafsizdusman kontrol;
    private Animator animate;
    /// <summary>
    /// Holds the AudioSource that OyunBitti mutes.
    /// </summary>
    public GameObject xd;
    private AudioSource ses;
    /// <summary>
    /// Prefab spawned at its own stored position and rotation when the game ends.
    /// </summary>
    public GameObject text1;

    /// <summary>
    /// Set only by OyunBitti and never cleared here; Level1 reads it after each wait to stop
    /// spawning.
    /// </summary>
    bool Oyunbittikontrol;
    /// <summary>
    /// Raised only through ScoreArttir; Level1 reads it to end the two ship phases.
    /// </summary>
    int score;


	
	void Start () {
       
        // Shows "Score = 0", because score still holds its default zero at this point.
        text.text = "Score = " + score;
        score = 0;

        // The coroutine runs only up to its first one-second wait before the next lines run, so
        // animate and ses are assigned before anything spawns.
        StartCoroutine(Level1());
        animate =text.GetComponent<Animator>();
        ses = xd.GetComponent<AudioSource>();
	}
	
    /// <summary>
    /// Each break leaves only the innermost loop. That is why every inner loop is followed by its
    /// own flag check that leaves the outer while.
    /// </summary>
    IEnumerator Level1()
    {
        // Row positions for the warning and hazard patterns, all at x = -10, z = 10, differing
        // only in y from 5 down to -7.
        Vector3 s4 = new Vector3(-10f, 4f, 10f);
        Vector3 s2 = new Vector3(-10f, 2f, 10f);
        Vector3 s33 = new Vector3(-10f, -3f, 10f);
        
        Vector3 s55 = new Vector3(-10f, -5f, 10f);
        Vector3 s77 = new Vector3(-10f, -7f, 10f);

        Vector3 s1 = new Vector3(-10, 1, 10);
        Vector3 s11 = new Vector3(-10f, -1f, 10f);
        Vector3 s3= new Vector3(-10, 3, 10);

        Vector3 s5 = new Vector3(-10f, 5f, 10f);

        // One second with no spawns before the first wave.
        yield return new  WaitForSeconds(1);
        
        while (Oyunbittikontrol==false)
        {
           
            // First wave: 10 fireballs, one every 0.5 s, about 5 s in total.
            for (int i=0;i<10;i++)
            {
                Vector3 vkt1 = new Vector3(12, Random.Range(-vkt.y, vkt.y), 10);
                Instantiate(fireball, vkt1, Quaternion.identity);
                yield return new WaitForSeconds(0.5f);
                if (Oyunbittikontrol==true)
                {
                    break;
                }
            }
            
            if (Oyunbittikontrol==true)
            {
                break;
            }

           
            yield return new WaitForSeconds(0.5f);
            if (Oyunbittikontrol == true)
            {
                break;
            }
            
            // Second wave: 15 fireballs at the same rate, about 7.5 s.
            for (int i = 0; i < 15; i++)
            {
                Vector3 vkt1 = new Vector3(12, Random.Range(-vkt.y, vkt.y), 10);
                Instantiate(fireball, vkt1, Quaternion.identity);
                yield return new WaitForSeconds(0.5f);
                if (Oyunbittikontrol == true)
                {
                    break;
                }
            }
            
            if (Oyunbittikontrol==true)
            {
                break;
            }
            
            // Spawns one ship every 2 s until the score reaches 500. At 100 points per hit from
            // destroy.cs, that takes five hits. If the score is already 500 or more, the body
            // never runs.
            while (score< 500 )
            {
                Vector3 gemi= new Vector3(12, Random.Range(-vkt.y, vkt.y), 10);
                // Ships keep the prefab's own rotation, unlike fireballs, which are spawned with
                // the identity rotation.
                Instantiate(ship, gemi, ship.transform.rotation);
                yield return new WaitForSeconds(2f);
                if (Oyunbittikontrol == true)
                {
                    break;
                }
               
            }

            if (Oyunbittikontrol==true)
            {
                break;
            }
            
            // Mixed phase until the score reaches 2000: every 2 s a ship and a fireball spawn at
            // independent random heights.
            while (score < 2000)
            {
                Vector3 gemi = new Vector3(12, Random.Range(-vkt.y, vkt.y), 10);
                Instantiate(ship, gemi, ship.transform.rotation);
                Vector3 vkt1 = new Vector3(12, Random.Range(-vkt.y, vkt.y), 10);
                Instantiate(fireball, vkt1, Quaternion.identity);
                yield return new WaitForSeconds(2f);
                if (Oyunbittikontrol == true)
                {
                    break;
                }
            }
            
            if (Oyunbittikontrol==true)
            {
                break;
            }
            
            yield return new WaitForSeconds(3);
            if (Oyunbittikontrol == true)
            {
                break;
            }
            
            // Three hazard rounds, each using one of four five-row patterns.
            for (int i = 0; i< 3; i++)
            {
               // Integer Random.Range excludes its upper bound, so no is 1, 2, 3 or 4, each
               // equally likely, and exactly one branch runs.
               int no = Random.Range(1, 5);
                if(no == 1)
                {
                    // Warnings cover rows 4, 2, -3, -5 and -7 and vanish after 1 s. The hazards
                    // appear 1.4 s after the warnings, so the rows are empty for 0.4 s, and then
                    // the hazards stay for 2 s. Nothing waits after the hazards are placed, so the
                    // next round's warnings appear while these hazards are still present.
                    GameObject uyariobje1 = Instantiate(attention, s4, attention.transform.rotation) ;
                    Destroy(uyariobje1,1);
                    GameObject uyariobje2 = Instantiate(attention, s2, attention.transform.rotation);
                    Destroy(uyariobje2,1);
                    GameObject uyariobje3 = Instantiate(attention, s33, attention.transform.rotation);
                    Destroy(uyariobje3,1);
                    GameObject uyariobje4 = Instantiate(attention, s55, attention.transform.rotation);
                    Destroy(uyariobje4,1);
                    GameObject uyariobje5 = Instantiate(attention, s77, attention.transform.rotation);
                    Destroy(uyariobje5,1);
                    yield return new WaitForSeconds(1.4f);
                    if (Oyunbittikontrol == true)
                    {
                        break;
                    }
                   GameObject killobje=Instantiate(bosskil, s4, bosskil.transform.rotation);
                    Destroy(killobje, 2);
                    GameObject killobje1 = Instantiate(bosskil, s2, bosskil.transform.rotation);
                    Destroy(killobje1, 2);
                    GameObject killobje2 = Instantiate(bosskil, s33, bosskil.transform.rotation);
                    Destroy(killobje2, 2);
                    GameObject killobje3 = Instantiate(bosskil, s55, bosskil.transform.rotation);
                    Destroy(killobje3, 2);
                    GameObject killobje4 = Instantiate(bosskil, s77, bosskil.transform.rotation);
                    Destroy(killobje4, 2);
                   

                }
                else if(no == 2)
                {
                    // Same timing, on rows 1, -1, -3, -5 and -7.
                    GameObject uyariobje1 = Instantiate(attention, s1, attention.transform.rotation);
                    Destroy(uyariobje1, 1);
                    GameObject uyariobje2 = Instantiate(attention, s11, attention.transform.rotation);
                    Destroy(uyariobje2, 1);
                    GameObject uyariobje3 = Instantiate(attention, s33, attention.transform.rotation);
                    Destroy(uyariobje3, 1);
                    GameObject uyariobje4 = Instantiate(attention, s55, attention.transform.rotation);
                    Destroy(uyariobje4, 1);
                    GameObject uyariobje5 = Instantiate(attention, s77, attention.transform.rotation);
                    Destroy(uyariobje5, 1);
                    yield return new WaitForSeconds(1.4f);
                    if (Oyunbittikontrol == true)
                    {
                        break;
                    }
                    GameObject killobje = Instantiate(bosskil, s1, bosskil.transform.rotation);
                    Destroy(killobje, 2);
                    GameObject killobje1 = Instantiate(bosskil, s11, bosskil.transform.rotation);
                    Destroy(killobje1, 2);
                    GameObject killobje2 = Instantiate(bosskil, s33, bosskil.transform.rotation);
                    Destroy(killobje2, 2);
                    GameObject killobje3 = Instantiate(bosskil, s55, bosskil.transform.rotation);
                    Destroy(killobje3, 2);
                    GameObject killobje4 = Instantiate(bosskil, s77, bosskil.transform.rotation);
                    Destroy(killobje4, 2);
                }
                else if (no==3)
                {
                    // Same timing, on rows 5, 1, -1, -3 and -5.
                    GameObject uyariobje1 = Instantiate(attention, s5, attention.transform.rotation);
                    Destroy(uyariobje1, 1);
                    GameObject uyariobje2 = Instantiate(attention, s1, attention.transform.rotation);
                    Destroy(uyariobje2, 1);
                    GameObject uyariobje3 = Instantiate(attention, s11, attention.transform.rotation);
                    Destroy(uyariobje3, 1);
                    GameObject uyariobje4 = Instantiate(attention, s33, attention.transform.rotation);
                    Destroy(uyariobje4, 1);
                    GameObject uyariobje5 = Instantiate(attention, s55, attention.transform.rotation);
                    Destroy(uyariobje5, 1);
                    yield return new WaitForSeconds(1.4f);
                    if (Oyunbittikontrol == true)
                    {
                        break;
                    }
                    GameObject killobje = Instantiate(bosskil, s5, bosskil.transform.rotation);
                    Destroy(killobje, 2);
                    GameObject killobje1 = Instantiate(bosskil, s1, bosskil.transform.rotation);
                    Destroy(killobje1, 2);
                    GameObject killobje2 = Instantiate(bosskil, s11, bosskil.transform.rotation);
                    Destroy(killobje2, 2);
                    GameObject killobje3 = Instantiate(bosskil, s33, bosskil.transform.rotation);
                    Destroy(killobje3, 2);
                    GameObject killobje4 = Instantiate(bosskil, s55, bosskil.transform.rotation);
                    Destroy(killobje4, 2);
                }
                else if (no==4)
                {
                    // Rows 5, 3, 1, -3 and -5. Only this pattern waits 2 s, so the rows are empty
                    // for 1 s between warning and hazard.
                    GameObject uyariobje1 = Instantiate(attention, s5, attention.transform.rotation);
                    Destroy(uyariobje1, 1);
                    GameObject uyariobje2 = Instantiate(attention, s3, attention.transform.rotation);
                    Destroy(uyariobje2, 1);
                    GameObject uyariobje3 = Instantiate(attention, s1, attention.transform.rotation);
                    Destroy(uyariobje3, 1);
                    GameObject uyariobje4 = Instantiate(attention, s33, attention.transform.rotation);
                    Destroy(uyariobje4, 1);
                    GameObject uyariobje5 = Instantiate(attention, s55, attention.transform.rotation);
                    Destroy(uyariobje5, 1);
                    yield return new WaitForSeconds(2f);
                    if (Oyunbittikontrol == true)
                    {
                        break;
                    }
                    GameObject killobje = Instantiate(bosskil, s5, bosskil.transform.rotation);
                    Destroy(killobje, 2);
                    GameObject killobje1 = Instantiate(bosskil, s3, bosskil.transform.rotation);
                    Destroy(killobje1, 2);
                    GameObject killobje2 = Instantiate(bosskil, s1, bosskil.transform.rotation);
                    Destroy(killobje2, 2);
                    GameObject killobje3 = Instantiate(bosskil, s33, bosskil.transform.rotation);
                    Destroy(killobje3, 2);
                    GameObject killobje4 = Instantiate(bosskil, s55, bosskil.transform.rotation);
                    Destroy(killobje4, 2);
                }

                

                if (Oyunbittikontrol == true)
                {
                    break;
                }
            }

           
            yield return new WaitForSeconds(3);
            if (Oyunbittikontrol == true)
            {
                break;
            }
            
            // Final phase: a ship and a fireball every 2 s with no score limit. It ends only when
            // the flag is set, so the outer while never starts a second pass.
            do
            {
                Vector3 gemi = new Vector3(12, Random.Range(-vkt.y, vkt.y), 10);
                Instantiate(ship, gemi, ship.transform.rotation);
                Vector3 vkt1 = new Vector3(12, Random.Range(-vkt.y, vkt.y), 10);
                Instantiate(fireball, vkt1, Quaternion.identity);
                yield return new WaitForSeconds(2f);
            } while (Oyunbittikontrol==false);
            
            if (Oyunbittikontrol==true)
            {
                break;
            }
            
           
            
           
        }
       
       
        
    }

    /// <summary>
    /// Adds the given points and rewrites the score label; destroy.cs calls it with 100 on each
    /// hit.
    /// </summary>
    public void ScoreArttir(int gelenscore)
    {
        
        score =score+ gelenscore;
        text.text = "Score = " + score;
    }

    /// <summary>
    /// animate and ses are set in Start, so this must not run before then.
    /// </summary>
    public void OyunBitti()
    {
        // Spawning stops only when Level1's current wait ends and it checks this flag, which can
        // be up to 3 s later.
        Oyunbittikontrol = true;
        // Turns on the animator on the score text.
        animate.enabled = true;
        ses.mute=true;
        // Spawns text1 at the position and rotation stored on the prefab itself.
        Instantiate(text1, text1.transform.position, text1.transform.rotation); 
    }

   public void Update()
    {
        // Works at any moment, during play as well as after game over.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene("AnaMenu");
        }
    }
}
