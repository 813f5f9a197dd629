/*
 * Steps through a trash can view, with a longer first pass and a shorter repeat keyed on
 * hasSeenBro. A first visit takes seven clicks: open, captions 0 and 1, sprite 1 with the sound,
 * captions 2 and 3, then close. Once step 5 has set hasSeenBro, later visits jump from 0 to 3 and
 * from 3 to 5, taking four clicks: open, sprite 1, caption 3, close.
 */
using UnityEngine;

public class TrashCanInteraction : MonoBehaviour
{
    public Sprite[] objectImage;
    [TextArea]
    public string[] desc;

    GameManager gm;
    int currentStep;
    /// <summary>
    /// Set at step 5 of the first pass and never cleared by this class.
    /// </summary>
    public bool hasSeenBro;

    void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && !gm.viewingImage)
        {
            gm.viewingImage = true;
            gm.renderedImages.gameObject.SetActive(true);
            gm.renderedImages.sprite = objectImage[0];
            // Repeat visits skip the two opening captions.
            if(!hasSeenBro)
            {
                currentStep++;
            }
            else
            {
                currentStep = 3;
            }
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 1)
        {
            gm.dim.SetActive(true);
            gm.renderedText.gameObject.SetActive(true);
            gm.renderedText.text = desc[0];
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 2)
        {
            gm.renderedText.text = desc[1];
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 3)
        {
            // The clip plays on every pass when sprite 1 appears.
            GetComponent<AudioSource>().Play();
            gm.dim.SetActive(false);
            gm.renderedText.gameObject.SetActive(false);
            gm.renderedImages.sprite = objectImage[1];
            if(!hasSeenBro)
            {
                currentStep++;
            }
            else
            {
                // Repeat visits skip caption 2.
                currentStep = 5;
            }
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 4)
        {
            gm.dim.SetActive(true);
            gm.renderedText.gameObject.SetActive(true);
            gm.renderedText.text = desc[2];
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 5)
        {
            // The dim overlay and caption are turned on again here because a repeat visit arrives
            // straight from step 3, which turned them off.
            gm.dim.SetActive(true);
            gm.renderedText.gameObject.SetActive(true);
            gm.renderedText.text = desc[3];
            hasSeenBro = true;
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 6)
        {
            gm.renderedText.text = "";
            gm.dim.SetActive(false);
            gm.renderedText.gameObject.SetActive(false);
            gm.renderedImages.gameObject.SetActive(false);
            // Step 6 closes the view and clears viewingImage for the next interactable.
            currentStep = 0;
            gm.viewingImage = false;
        }
    }
}
