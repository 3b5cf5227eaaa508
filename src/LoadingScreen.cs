using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour
{
    #region Variables

    //Tells if loading of the next scene has started
    private bool loadScene = false;

    /// <summary>
    /// Build index passed to LoadLevelAsync; it must be a scene included in the build settings.
    /// </summary>
    [SerializeField]
    //Scene number to load
    private int scene;

    [SerializeField]
    //Shows the "Loading..." text
    private Text loadingText;
    #endregion

    #region Functions

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The flag makes the load start exactly once, on the first frame. Every frame afterwards
        // only fades the text alpha with PingPong over one second: at 1.5 s the alpha is 0.5.
        if (!loadScene)
        {
            loadScene = true;
            loadingText.text = "Loading...";
            StartCoroutine(LoadNewScene());
        }

        //The scene is loading
        if (loadScene)
        {
            //Makes the text blinking
            loadingText.color = new Color(loadingText.color.r, loadingText.color.g, loadingText.color.b, Mathf.PingPong(Time.time, 1));
        }
    }

    // The coroutine runs on its own at the same time as Update() and loads the scene set in the inspector.
    IEnumerator LoadNewScene()
    {
        // Start an asynchronous operation to load the scene.
        AsyncOperation async = Application.LoadLevelAsync(scene);

        // While the asynchronous operation to load the new scene is not yet complete, continue waiting until it's done.
        while (!async.isDone)
        {
            // Waits one frame between checks so Update keeps running while the scene loads.
            yield return null;
        }
    }
    #endregion
}
