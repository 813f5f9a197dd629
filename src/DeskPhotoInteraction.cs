/*
 * Steps through a desk photo on successive clicks, and on a first full pass hands out the key by
 * setting gm.hasKey. It shares the GameManager's image, dim overlay and caption with the other
 * interactables, and the last click returns to step 0 with viewingImage cleared.
 */
using UnityEngine;

public class DeskPhotoInteraction : MonoBehaviour
{
    public Sprite[] objectImage;
    [TextArea]
    public string[] desc;

    GameManager gm;
    int currentStep;

    void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
    }

    void Update()
    {
        // Opens only when no object is being viewed. Setting viewingImage straight away keeps this
        // branch from matching the next click.
        if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && !gm.viewingImage)
        {
            gm.viewingImage = true;
            gm.renderedImages.gameObject.SetActive(true);
            gm.renderedImages.sprite = objectImage[0];
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 1)
        {
            gm.dim.SetActive(true);
            gm.renderedText.gameObject.SetActive(true);
            gm.renderedText.text = desc[0];
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 2 && !gm.hasKey && !gm.hasFile2)
        {
            // Steps 2 to 4 run only while the player holds neither the key nor the file, so the
            // key can be taken once. After that, LockBoxInteraction clears hasKey but sets
            // hasFile2, which keeps these steps closed.
            gm.dim.SetActive(false);
            gm.renderedText.gameObject.SetActive(false);
            gm.renderedImages.sprite = objectImage[1];
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 3 && !gm.hasKey && !gm.hasFile2)
        {
            gm.dim.SetActive(true);
            gm.renderedText.gameObject.SetActive(true);
            gm.renderedText.text = desc[1];
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 4 && !gm.hasKey && !gm.hasFile2)
        {
            gm.dim.SetActive(false);
            gm.renderedText.gameObject.SetActive(false);
            gm.renderedImages.sprite = objectImage[2];
            GetComponent<AudioSource>().Play();
            // The key is granted on the step 4 click, and the next click closes from step 5.
            gm.hasKey = true;
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && (currentStep == 5 || (gm.hasKey && currentStep == 2) || (gm.hasFile2 && currentStep == 2)))
        {
            // Closes from step 5, or from step 2 when the key or the file is already held. A
            // repeat visit therefore takes three clicks: open, caption, close.
            gm.renderedText.text = "";
            gm.dim.SetActive(false);
            gm.renderedText.gameObject.SetActive(false);
            gm.renderedImages.gameObject.SetActive(false);
            currentStep = 0;
            gm.viewingImage = false;
        }
    }
}
