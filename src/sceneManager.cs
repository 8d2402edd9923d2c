/*
 * Runs pausing, scene changes and the credits. Pausing works only in build index 1 and freezes
 * scaled time and all audio. Play loads the next build index after a crossfade, while MainMenu and
 * the end of Credits load the previous one, so the menu and game scenes must sit next to each
 * other in build order.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneManager : MonoBehaviour
{
    public GameObject pauseMenu;
    bool isPaused;
    bool optionsGone;

    public GameObject crossfadeCanvas;
    public Animator crossfade;
    public Animator musicAnim;
    public float crossfadeTime;

    public GameObject optionsScreen;
    public GameObject text;
    public GameObject menuSelect;
    public GameObject options1;
    public GameObject pause1;
    public GameObject creditsBack;
    public GameObject credits;
    public GameObject first;
    public GameObject second;
    public GameObject third;
    public GameObject fourth;

    void Start()
    {
        crossfadeCanvas.SetActive(true);
        text.SetActive(false);
        pauseMenu.SetActive(false);
        credits.SetActive(false);
    }


    void Update()
    {
        ///////////////////////PAUSE//////////////////////
        if (Input.GetButtonDown("Pause"))
        {
            if (SceneManager.GetActiveScene().buildIndex == 1)
            {
                Debug.Log("p");
                if (isPaused == true)
                {
                    ContinueGame();
                }
                else
                {
                    PauseGame();
                }

            }
        }
    }

    public void PauseGame()
    {
        // Time scale 0 halts FixedUpdate and every WaitForSeconds, a running Credits wait
        // included, while Update still runs, so the Pause button can resume.
        Time.timeScale = 0;
        pauseMenu.SetActive(true);
        Cursor.visible = true;
        AudioListener.pause = true;
        isPaused = true;
    }

    public void ContinueGame()
    {
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
        Cursor.visible = false;
        AudioListener.pause = false;
        isPaused = false;
    }


    public void RestartGame()
    {
        // LoadScene takes effect at the end of the frame, so the lines below still run; time scale
        // and audio pause are global and would otherwise carry into the reloaded scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        crossfadeCanvas.SetActive(true);
        Time.timeScale = 1;
        AudioListener.pause = false;
    }


    public void Play()
    {
        // The music fade and the crossfade in LoadLevel start together; the scene changes after
        // crossfadeTime.
        musicAnim.SetTrigger("FadeOut");
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));
    }

    public void Quit()
    {
        Application.Quit();
        Debug.Log("quit");
    }


    public void MainMenu()
    {
        crossfadeCanvas.SetActive(true);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
        Cursor.visible = true;
        Time.timeScale = 1;
        AudioListener.pause = false;
    }


    public IEnumerator Credits()
    {
        // The panels appear at 30, 35, 40 and 45 seconds and the previous scene loads at 65, all
        // in scaled time, so pausing stretches the sequence.
        yield return new WaitForSeconds(30);
        credits.SetActive(true);
        first.SetActive(true);
        second.SetActive(false);
        third.SetActive(false);
        fourth.SetActive(false);

        yield return new WaitForSeconds(5);
        first.SetActive(false);
        second.SetActive(true);

        yield return new WaitForSeconds(5);
        second.SetActive(false);
        third.SetActive(true);

        yield return new WaitForSeconds(5);
        third.SetActive(false);
        fourth.SetActive(true);

        yield return new WaitForSeconds(20);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);


    }



    IEnumerator LoadLevel(int levelIndex)
    {
        crossfade.SetTrigger("Start");
        text.SetActive(true);

        // While time scale is 0 this wait doesn't advance, so the load waits too.
        yield return new WaitForSeconds(crossfadeTime);

        SceneManager.LoadScene(levelIndex);

    }



}
