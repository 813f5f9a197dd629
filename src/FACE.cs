using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FACE : MonoBehaviour {

    public Renderer objectRenderer;

    public float deathValue = 100.0f;
    public float deathRate = 1.0f;
    public AudioSource bodyFall;
    private GameManager gm;

    public GameObject spotLight;

    public Sprite faceRender;

    public AudioSource spookyMusic;

    private bool startedCo;
    private bool playerFucked;

    IEnumerator PlayerFucked()
    {
        yield return new WaitForSeconds(20.0f);
        spookyMusic.Stop();
        bodyFall.Play();
        StartCoroutine(gm.EndGame("ENDING B", 0.0f));
    }
    void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {


        if (Input.GetKeyDown(KeyCode.Mouse0)  && gm.currentInteractable == gameObject.name && !gm.inCutscene && !gm.viewingImage && !gm.hasGun && !playerFucked)
        {
            gm.viewingImage = true;
            gm.renderedImages.gameObject.SetActive(true);
            spookyMusic.Play();
            playerFucked = true;
            StartCoroutine(PlayerFucked());

        }

        if (playerFucked)
        {
            if (!spotLight.activeSelf)
            {
                gm.renderedImages.sprite = gm.blkRender;
            }
            else
            {
                gm.renderedImages.sprite = faceRender;
            }
        }

        if(deathValue < 0 && !startedCo && !gm.gameEnded)
        {
            startedCo = true;
            bodyFall.Play();
            StartCoroutine(gm.EndGame("ENDING B", 0.0f));
        }
        if(objectRenderer.isVisible && !gm.viewingImage)
        {
            deathValue -= deathRate * Time.deltaTime;
        }
    }
}
