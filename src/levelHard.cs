using UnityEngine;
using UnityEngine.SceneManagement;

public class levelHard : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadScene()
    {
        // Loads build index 3, so the build scene order must keep the hard level there.
        SceneManager.LoadScene(3);
    }
}
