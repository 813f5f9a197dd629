using UnityEngine;

public class billboard : MonoBehaviour
{
    public Vector3 freeRotation = Vector3.one;
    private Vector3 eangles = Vector3.zero;

    public static Transform cam;
    void Start()
    {
        if (cam == null)
        {
               cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Transform>();
        }
    }

    void LateUpdate()
    {
        transform.LookAt(cam);
        transform.Rotate(0, 180, 0);

        eangles = transform.eulerAngles;
        eangles.x *= freeRotation.x;
        eangles.y *= freeRotation.y;
        eangles.z *= freeRotation.z;

        transform.eulerAngles = eangles;
    }
}
