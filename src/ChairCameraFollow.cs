using UnityEngine;

public class ChairCameraFollow : MonoBehaviour {

    public GameObject cameraPlayer;

    [SerializeField] private bool noisePlayed;
    private GameManager gm;

    public AudioClip[] chairAudio;
    private AudioSource AS;
    private Vector3 lastRotation;
    private Vector3 deltaRotation;

    private void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
        AS = GetComponent<AudioSource>();
        lastRotation = transform.rotation.eulerAngles;
    }


    void Update () {

        if(Mathf.Abs(deltaRotation.y) <= .1f && noisePlayed && !gm.gameEnded)
        {
            noisePlayed = false;
        }

        if(Mathf.Abs(deltaRotation.y) >= 8.0f && !noisePlayed)
        {
            if(Random.Range(0,5) == 1)
            {
                int index = Random.Range(0, chairAudio.Length);
                AS.PlayOneShot(chairAudio[index]);
            }
            noisePlayed = true;
        }
        transform.rotation = Quaternion.Euler(0.0f, cameraPlayer.transform.eulerAngles.y + 180f, 0.0f);

        deltaRotation.y = Mathf.DeltaAngle(lastRotation.y, transform.rotation.eulerAngles.y);
        lastRotation = transform.rotation.eulerAngles;
    }
}
