using UnityEngine;

public class MoveCam : MonoBehaviour // camera qui permet de bouger en ZQSD
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Vertical input moves along negative x and horizontal along z, matching a camera looking
        // along that axis.
        transform.position += new Vector3(-Input.GetAxis("Vertical"), 0, Input.GetAxis("Horizontal"));
    }
}
