using UnityEngine;
using UnityEngine.SceneManagement;

public class blbl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       // Any key held on any frame returns to scene index 0, so this fires repeatedly until the
       // load completes.
       if(Input.anyKey == true)
        {
            SceneManager.LoadScene(0);
        } 
    }
}
