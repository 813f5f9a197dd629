/*
 * Blocks interaction for the first 3.8 seconds after the scene starts by holding gm.inCutscene
 * true, a flag that every click branch of the interactables checks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loadin : MonoBehaviour
{
    GameManager gm;

    void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
        StartCoroutine(LoadIn());
    }

    public IEnumerator LoadIn()
    {
        gm.inCutscene = true;
        yield return new WaitForSeconds(3.8f);
        gm.inCutscene = false;
    }
}
