/*
 * Starts loading GamePlay in the background with activation held back, and animates the fill image
 * toward the load progress. It checks again every half second until the load is ready, then fills
 * the bar over four seconds and lets the scene activate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;


public class Loading : MonoBehaviour {
    public Image load;

	private AsyncOperation async;

    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        async = SceneManager.LoadSceneAsync("GamePlay");
        async.allowSceneActivation = false;
        _Loading();
        ZalrefenSdk.Instance.ShowNative ();

    }

	public void _Loading(){
		// Unity's progress stops at 0.9 while activation is held, so 0.9 marks a finished load.
		if (async.progress >= 0.9f) {

			load.DOFillAmount (1, 4).OnComplete (() => {
				
				async.allowSceneActivation = true;
				ZalrefenSdk.Instance.HideNative();
            }).WaitForCompletion();
		} else {
			
            load.DOFillAmount(async.progress, 1).OnComplete(() => {
				// Calling by name re-runs this method after half a second, which forms the polling
				// loop.
				Invoke("_Loading",0.5f);
                          }).WaitForCompletion();
		}

	}

	// Update is called once per frame
	void Update () {
		if (async != null) {
			if (async.progress >= 0.9f) {
				load.fillAmount = 1;
			} else {
				load.fillAmount = async.progress;
			}
		}

	}
}
