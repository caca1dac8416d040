/*
 * Menu button handlers: one loads the "level 1" scene and the other quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class anamenukontrol : MonoBehaviour
{
    public void OyunaGit()
    {
        SceneManager.LoadScene("level 1");
    }
    public void Cik()
    {
        Application.Quit();
    }
}
