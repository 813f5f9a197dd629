/*
 * Handles left clicks with the revolver. Each click not blocked by a cutscene or an image plays
 * the fire animation and counts misfires down, with the real shot and flash only at 0. On that
 * same click, if the game has not ended, it starts an ending chosen by gm.currentInteractable.
 */
using UnityEngine;

public class RevolverShoot : MonoBehaviour
{
    public int misfires = 5;
    public GameObject flash;
    public AudioClip misFire;
    public AudioClip fire;
    private GameManager gm;

    void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();        
    }

    void Update()
    {
        // These checks run before the shot below decrements misfires, so the ending starts on the
        // same click that fires.
        if (gm.currentInteractable == "..." && Input.GetKeyDown(KeyCode.Mouse0) && misfires == 0 && !gm.gameEnded)
        {
            StartCoroutine(gm.EndGame("ENDING A", 11));
            gm.FACE.SetActive(false);
            gm.Door.SetActive(true);
        }
        else if (gm.currentInteractable == "" && Input.GetKeyDown(KeyCode.Mouse0) && misfires == 0 && !gm.gameEnded)
        {
            StartCoroutine(gm.EndGame("ENDING C", 10));
        }

        if(Input.GetKeyDown(KeyCode.Mouse0))
        {
            if(gm.currentInteractable == "" || gm.currentInteractable == "...")
            {
                if(!gm.inCutscene && !gm.viewingImage)
                {
                    GetComponent<Animator>().ResetTrigger("Fire");
                    GetComponent<Animator>().SetTrigger("Fire");

                    if(misfires == 0)
                    {
                        GetComponent<AudioSource>().PlayOneShot(fire);
                        flash.SetActive(true);

                        // After the shot the count drops below 0, so neither ending check can
                        // match again.
                        misfires--;
                    }
                    else
                    {
                        GetComponent<AudioSource>().PlayOneShot(misFire);

                        misfires--;
                    }
                }
            }
        }
    }
}
