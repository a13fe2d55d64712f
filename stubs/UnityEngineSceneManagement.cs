// Stand-in for the Unity engine's scene manager (UnityEngine.SceneManagement): no scene files;
// a load destroys every object not kept on load at the end of the frame, then renames the scene.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene { name = Host.sceneName };
		}

		public static void LoadScene(string sceneName)
		{
			Host.sceneToLoad = sceneName;
		}
	}
}
