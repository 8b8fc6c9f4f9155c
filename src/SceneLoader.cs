using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Loading screen that preloads scene 1 and waits for the player to start it.
/// </summary>
public class SceneLoader : MonoBehaviour
{
    public Image fillme;
    public Sprite goImg;
    AsyncOperation loading;
    // Start is called before the first frame update
    void Start()
    {
        loading = SceneManager.LoadSceneAsync(1);
        // With activation held back, progress stops at 0.9 until ActivateScene is called.
        loading.allowSceneActivation = false;   
    }

    // Update is called once per frame
    void Update()
    {
        // Exact 0.9 is the value Unity reports while activation is held.
        if (loading.progress == 0.9f)
        {
            fillme.sprite = goImg;
            fillme.fillAmount = 1;
        }
        else
        {
            fillme.fillAmount = loading.progress;
        }
    }

    public void ActivateScene() {
        loading.allowSceneActivation = true;
    }
}
