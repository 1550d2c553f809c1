using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Shows the loading panel and fills its slider while a build index loads.
/// </summary>
public class sliderMgr : MonoBehaviour
{

	public GameObject loadingPanel;
	public Slider slider;

	public void enableSlider (int level)
	{
		loadingPanel.SetActive (true);
		StartCoroutine (load (level));
	}

	IEnumerator load (int level)
	{
		AsyncOperation operation = SceneManager.LoadSceneAsync (level);
		while (!operation.isDone) {
			slider.value = operation.progress;
			yield return null;
		}
	}
}
