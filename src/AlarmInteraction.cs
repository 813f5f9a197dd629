using UnityEngine;
using UnityEngine.UI;

public class AlarmInteraction : MonoBehaviour {

    //which step of interaction we are at
    private int currentStep = 0;
    public AudioSource click;
    public Sprite objectImage;
    public Sprite offimage;
    [TextArea]
    public string desc;
    private GameManager gm;

    private void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == gameObject.name && !gm.inCutscene && !gm.viewingImage)
        {
            gm.viewingImage = true;
            gm.renderedImages.gameObject.SetActive(true);
            gm.renderedImages.sprite = objectImage;
            currentStep++;
        }

        else if (Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == gameObject.name && !gm.inCutscene && currentStep == 1)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
            click.Play();
            gm.renderedImages.sprite = offimage;
            currentStep++;
        }

        else if (Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == gameObject.name && !gm.inCutscene && currentStep == 2)
        {
            gm.dim.SetActive(true);
            gm.renderedText.gameObject.SetActive(true);
            gm.renderedText.text = desc;
            currentStep++;
        }

        else if (Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == gameObject.name && !gm.inCutscene && currentStep == 3)
        {

            gm.renderedText.text = "";
            gm.dim.SetActive(false);
            gm.renderedText.gameObject.SetActive(false);
            gm.renderedImages.gameObject.SetActive(false);
            currentStep = 0;
            gm.viewingImage = false;
            gm.alarmRinging = false;
        }
    }
}
