/*
 * Steps through a lock box view whose image and caption depend on three GameManager flags:
 * roomDark, hasKey and hasFile2. Holding the key from DeskPhotoInteraction opens the box, and the
 * step 2 click sets hasFile2 and spends the key. Every other state shows a single caption and then
 * closes.
 */
using UnityEngine;

public class LockBoxInteraction : MonoBehaviour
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
        if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && !gm.viewingImage)
        {
            gm.viewingImage = true;
            gm.renderedImages.gameObject.SetActive(true);
            // The dark check applies only when no key is held. A key holder sees the open box even
            // in the dark, but once the file is taken and hasKey is false, a dark room shows
            // gm.blkRender.
            if(gm.roomDark && !gm.hasKey)
            {
                gm.renderedImages.sprite = gm.blkRender;
            }
            else
            {
                if(gm.hasKey && !gm.hasFile2)
                {
                    gm.renderedImages.sprite = objectImage[1];
                    // The opening sound plays only on the key-holding path.
                    GetComponent<AudioSource>().Play();
                }
                else
                {
                    gm.renderedImages.sprite = objectImage[0];
                }
            }
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 1)
        {
            gm.dim.SetActive(true);
            gm.renderedText.gameObject.SetActive(true);
            // Each case jumps to step 3 except the key-holding one, which goes to step 2 so the
            // next click takes the file.
            if(gm.roomDark && !gm.hasKey)
            {
                gm.renderedText.text = "I can't see it.";
                currentStep = 3;
            }
            else
            {
                if(gm.hasKey && !gm.hasFile2)
                {
                    gm.renderedText.text = desc[1];
                    currentStep++;
                }
                else
                {
                    if(gm.hasFile2)
                    {
                        // hasFile2 is tested before the default, so once the file is taken in a
                        // lit room the box shows caption 3 instead of caption 0.
                        gm.renderedText.text = desc[3];
                        currentStep = 3;
                    }
                    else
                    {
                        gm.renderedText.text = desc[0];
                        currentStep = 3;
                    }
                }
            }
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 2)
        {
            gm.renderedText.text = desc[2];
            // Taking the file clears hasKey, and hasFile2 keeps DeskPhotoInteraction from handing
            // the key out again.
            gm.hasFile2 = true;
            if(gm.hasKey)
            {
                gm.hasKey = false;
            }
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 3)
        {
            // Step 3 closes the view and clears viewingImage so any interactable can open next.
            gm.renderedText.text = "";
            gm.dim.SetActive(false);
            gm.renderedText.gameObject.SetActive(false);
            gm.renderedImages.gameObject.SetActive(false);
            currentStep = 0;
            gm.viewingImage = false;
        }
    }
}
