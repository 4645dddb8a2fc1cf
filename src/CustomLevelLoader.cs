/*
 * Loads a scene by name through SceneManager, adding nothing else.
 */
using UnityEngine.SceneManagement;

public static class CustomLevelLoader
{
    public static void LoadLevel(string name)
    {
        SceneManager.LoadScene(name);
    }
}
