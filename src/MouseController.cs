/*
 * Each frame moves this object to the world point under the mouse, camDistance in front of cam.
 */
using UnityEngine;

public class MouseController : MonoBehaviour
{
    public Camera cam;
    public float camDistance;
    // Update is called once per frame
    void Update()
    {
        Vector3 cameraPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, camDistance);
        transform.position = cam.ScreenToWorldPoint(cameraPos);
    }
}
