/*
 * Runs the main menu. Each frame it colours the play and about labels from the hover flags of two
 * PlayAboutCollisionDetect triggers, and a left click either starts the game or steps through two
 * about pages. The isReadingAbout and loadingScene flags block hover colouring and clicks while a
 * page is open or once loading has begun.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// Handles the selection and navigation of main menu objects.

public class MenuController : MonoBehaviour
{
    public Animator playAnimator;
    public AudioSource music;
    public GameObject cursor1;
    public GameObject cursor2;
    public PlayAboutCollisionDetect playDetect;
    public PlayAboutCollisionDetect aboutDetect;
    public GameObject title;
    public Text playText;
    public Text aboutText;
    public GameObject[] aboutTheGame;
    public bool isReadingAbout = false;
    private bool loadingScene;

    /// <summary>
    /// loadingScene is set before the 5-second wait, so further clicks cannot start a second run.
    /// The scene at build index 1 then loads asynchronously, and the coroutine yields each frame
    /// until the load is done.
    /// </summary>
    public IEnumerator StartGame() // Waits for animation to end before playing game.
    {
        playAnimator.SetTrigger("Play");
        music.Stop();
        GetComponent<AudioSource>().Play();
        loadingScene = true;
        yield return new WaitForSeconds(5);
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(1);
        while (!asyncLoad.isDone) // Removes the choppiness between going from menu to gameplay
        {
            yield return null;
        }
    }
    
    void Update()
    {
        // Hovering lightens the label to 0.8 grey; otherwise the darker grey comes back.
        if (playDetect.cursorDetected && !isReadingAbout && !loadingScene)
        {
            playText.color = new Color(0.8f, 0.8f, 0.8f);
        }
        else if (!isReadingAbout && !loadingScene)
        {
            playText.color = new Color(0.3584906f, 0.3584906f, 0.3584906f);
        }
        
        if (aboutDetect.cursorDetected && !isReadingAbout && !loadingScene)
        {
            aboutText.color = new Color(0.8f, 0.8f, 0.8f);
        }
        else if (!isReadingAbout)
        {
            aboutText.color = new Color(0.3584906f, 0.3584906f, 0.3584906f);
        }
        
        // The branches are tested in order, so one click does one thing: start the game, open page
        // 0, move from page 0 to page 1, or close page 1 and restore the title and grey labels.
        if (Input.GetKeyDown(KeyCode.Mouse0)) // Controls for start and about options
        {
            if (playDetect.cursorDetected && !isReadingAbout && !loadingScene) 
            {
                StartCoroutine(StartGame());
            }
            else if (aboutDetect.cursorDetected && !isReadingAbout && !loadingScene)
            {
                isReadingAbout = true;
                title.SetActive(false);
                // 0 / 255 is integer division and gives 0, so both labels turn black.
                playText.color = new Color(0 / 255, 0 / 255, 0 / 255);
                aboutText.color = new Color(0 / 255, 0 / 255, 0 / 255);
                aboutTheGame[0].SetActive(true);
            }
            else if (isReadingAbout && aboutTheGame[0].activeSelf && !loadingScene)
            {
                aboutTheGame[0].SetActive(false);
                aboutTheGame[1].SetActive(true);
            }
            else if (isReadingAbout && aboutTheGame[1].activeSelf && !loadingScene)
            {
                aboutTheGame[1].SetActive(false);
                title.SetActive(true);
                playText.color = new Color(0.3584906f, 0.3584906f, 0.3584906f);
                aboutText.color = new Color(0.3584906f, 0.3584906f, 0.3584906f);
                isReadingAbout = false;
            }
        }
    }

    /// <summary>
    /// Holding the left button shows cursor2 in place of cursor1. The activeSelf check swaps them
    /// back once on release.
    /// </summary>
    void FixedUpdate()
    {
        if (Input.GetKey(KeyCode.Mouse0)) // Controls button animation
        {
            cursor1.SetActive(false);
            cursor2.SetActive(true);
        }
        else if (!cursor1.activeSelf)
        {
            cursor1.SetActive(true);
            cursor2.SetActive(false);
        }
    }
}
