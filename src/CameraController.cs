using UnityEngine;

public class CameraController : MonoBehaviour {

    public float sensitivity;

    private GameManager gm;

    private float xAxisClamp;


    void Start ()
    {
        xAxisClamp = 0;
        gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
    }

    void Update()
    {
        if (!gm.inCutscene && !gm.viewingImage)
        {
            var xAxis = Input.GetAxisRaw("Mouse X") * sensitivity;
            var yAxis = Input.GetAxisRaw("Mouse Y") * sensitivity;

            xAxisClamp += yAxis;

            //if the user rotates beyond 90 degrees each side
            if (xAxisClamp > 90)
            {
                xAxisClamp = 90;
                yAxis = 0;
                ClampXAxisRotation(270);
            }
            else if (xAxisClamp < -90)
            {
                xAxisClamp = -90;
                yAxis = 0;
                ClampXAxisRotation(90);
            }


            transform.Rotate(yAxis * Vector3.left);
            transform.parent.gameObject.transform.Rotate(Vector3.up * xAxis);
        }
    }

    private void ClampXAxisRotation(float value)
    {
        Vector3 eulerRotation = transform.eulerAngles;
        eulerRotation.x = value;
        transform.eulerAngles = eulerRotation;
    }
}
