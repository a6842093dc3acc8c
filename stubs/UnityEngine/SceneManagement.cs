// Stand-in of Unity's scene loading: the scene is built from the builder the host registered.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // At the end of the frame the loaded objects go, but those kept by DontDestroyOnLoad.
    public static void LoadScene(string sceneName)
    {
        Engine.pending = sceneName;
    }
}
