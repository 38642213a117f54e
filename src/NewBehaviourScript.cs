/*
 * Exposes two public methods that each load a fixed scene by its name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NewBehaviourScript : MonoBehaviour
{
    public void PlayGame()
    {
        SceneManager.LoadScene("levelTuto");
    }

    public void PlayGame2()
    {
        SceneManager.LoadScene("level1");
    }
}
