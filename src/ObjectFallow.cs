/*
 * A camera that detaches from its parent, turns toward the chair each frame and eases toward a
 * point 10 units along the chair's x axis, then disables itself and its Camera after 2 s.
 */
using UnityEngine;

public class ObjectFallow : MonoBehaviour
{
    public GameObject chair;
    public Vector3 pos;
    // Use this for initialization
    void Start()
    {
        transform.parent = null;
        Invoke("stoplookchair", 2);
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(chair.transform);

        pos = chair.transform.position;
        pos.x = chair.transform.position.x + 10;

        transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime);
    }

    void stoplookchair()
    {
        GetComponent<Camera>().enabled = false;

        enabled = false;
    }
}
