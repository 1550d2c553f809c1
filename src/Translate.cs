/*
 * Rotates and moves the object by fixed amounts every frame. At 60 fps, a rotation speed of 1
 * turns it 60 degrees per second.
 */
using UnityEngine;

public class Translate : MonoBehaviour {

	public float RotationSpeedX = 0.0F;
	public float RotationSpeedY = 0.0F;
	public float RotationSpeedZ = 0.0F;  

	public float TranslationSpeedX = 0.0F; 
	public float TranslationSpeedY = 0.0F; 
	public float TranslationSpeedZ = 0.0F;  


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (RotationSpeedX,RotationSpeedY , RotationSpeedZ);  
		transform.Translate (TranslationSpeedX, TranslationSpeedY, TranslationSpeedZ);  
	}
}
