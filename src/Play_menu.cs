using UnityEngine.SceneManagement ;
using UnityEngine;

public class Play_menu : MonoBehaviour {

	public GameObject menu,exit;


	// Use this for initialization
	void Start () {
		
	}

	public void play()
	{
		// Loads build index 1.
		SceneManager.LoadScene(1);
	}

	public void quit()
	{
		// The exit panel asks for confirmation: yes quits, no restores the menu.
		menu.SetActive (false);
		exit.SetActive (true);
	}

	public void yes()
	{
		Application.Quit ();
		Debug.Log ("Exit");
	}


	public void no()
	{
		menu.SetActive (true);
		exit.SetActive (false);
	}



	// Update is called once per frame
	void Update () {
		
	}
}
