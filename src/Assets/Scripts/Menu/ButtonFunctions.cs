using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonFunctions : MonoBehaviour {

    /// <summary>
    /// Presses in the first 0.2 seconds after a scene loads are ignored.
    /// </summary>
    public void ChangeScene(string SceneName)
    {
        if (Time.timeSinceLevelLoad > 0.2)
        {
            SceneManager.LoadScene(SceneName);
        }
    }
}
