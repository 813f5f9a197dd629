using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    public int frameCap = -1; //unlimited framerate

    public GameObject keyIcon;
    public GameObject file2;

    public GameObject dim;

    public GameObject gun;

    public Text renderedText;

    public Image renderedImages;

    public Sprite blkRender;

    public string currentInteractable;

    public bool hasGun;
    public bool roomDark;
    public bool hasKey;
    public bool hasFile2;
    public bool gameEnded;

    public bool lockMouse;
    public bool inCutscene;
    public bool viewingImage;

    public GameObject alarmOff;
    public GameObject alarmOn;
    private bool waitingForAlarm;
    public bool alarmRinging;

    public GameObject lamp;
    public GameObject lampFlicker;
    public GameObject FACE;

    public GameObject Door;
    public GameObject gameEnd;
    public GameObject gameEndBlk;
    public GameObject playerDead;
    public GameObject gameName;
    public GameObject endText;

    public IEnumerator EndGame(string endingName, float endWait)
    {
        gameEnded = true;
        yield return new WaitForSeconds(endWait);
        inCutscene = true;
        gameEnd.SetActive(true);
        gameEndBlk.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        if (endingName == "ENDING B")
        {
            yield return new WaitForSeconds(1.0f);
            gameEndBlk.SetActive(false);
            playerDead.SetActive(true);
            yield return new WaitForSeconds(4.0f);
            gameEndBlk.SetActive(true);
            yield return new WaitForSeconds(1.0f);
        }

        if (endingName == "ENDING C")
        {
            yield return new WaitForSeconds(1.0f);
            endText.SetActive(true);
            endText.GetComponent<Text>().text = "YOUR FATE IS SEALED";
            yield return new WaitForSeconds(4.0f);
            endText.SetActive(false);
            yield return new WaitForSeconds(1.0f);
        }


        gameName.SetActive(true);
        yield return new WaitForSeconds(3.0f);
        gameName.SetActive(false);
        endText.SetActive(true);
        endText.GetComponent<Text>().text = endingName;
        yield return new WaitForSeconds(3.0f);
        //END
        Application.Quit();
    }

    public IEnumerator SetOffAlarm()
    {
        waitingForAlarm = true;
        yield return new WaitForSeconds(30.0f);
        alarmRinging = true;
        alarmOn.SetActive(true);
        alarmOff.SetActive(false);
        yield return new WaitUntil(() => alarmRinging == false);
        alarmOn.SetActive(false);
        alarmOff.SetActive(true);
        lamp.SetActive(false);
        lampFlicker.SetActive(true);
        Door.SetActive(false);
        FACE.SetActive(true);
    }
    private void Start()
    {        
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = frameCap;
    }


    void Update()
    {

        if (roomDark && !waitingForAlarm)
        {
            StartCoroutine(SetOffAlarm());
        }
        if (hasGun && !gun.activeSelf)
        {
            gun.SetActive(true);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        if (Application.targetFrameRate != frameCap)
        {
            Application.targetFrameRate = frameCap;
        }

        if (Cursor.lockState != CursorLockMode.Locked && lockMouse)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
        else if (Cursor.lockState != CursorLockMode.None && !lockMouse)
        {
            Cursor.lockState = CursorLockMode.None;
        }

        if (Cursor.visible)
        {
            Cursor.visible = false;
        }

        if(keyIcon != null) 
        { 
            if (hasKey && !keyIcon.activeSelf)
            {
                keyIcon.SetActive(true);
            }
            else if(!hasKey && keyIcon.activeSelf)
            {
                keyIcon.SetActive(false);
            }
        }

        if (file2 != null)
        {
            if (hasFile2 && !file2.activeSelf)
            {
                file2.SetActive(true);
            }
            else if (!hasFile2 && file2.activeSelf)
            {
                file2.SetActive(false);
            }
        }
    }
}
