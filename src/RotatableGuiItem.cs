/*
 * Draws a texture with immediate-mode GUI, centred on the object's local x and y and rotated by
 * angle around its centre. In the editor the rectangle is rebuilt on every GUI call, so position
 * and size edits show at once.
 */
using UnityEngine;

[ExecuteInEditMode]

public class RotatableGuiItem : MonoBehaviour {

	public Texture2D texture;
	public float angle;
	public Vector2 size=new Vector2(128,128);
	
	private Vector2 pos = new Vector2(0,0);
	private Rect rect;
	private Vector2 pivot;
	
	
	// Use this for initialization
	void Start () {
		UpdateSettings();
	}
	
	void UpdateSettings(){

		pos=new Vector2(transform.localPosition.x,transform.localPosition.y);
		rect=new Rect(pos.x-size.x*0.5f,pos.y-size.y*0.5f,size.x,size.y);
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	}
	
	void OnGUI () {
		if(Application.isEditor){
			UpdateSettings();
		}
		Matrix4x4 oldMatrix = GUI.matrix;
		GUIUtility.RotateAroundPivot(angle, pivot);
		GUI.DrawTexture(rect,texture);
		// Restoring the saved matrix keeps the rotation from affecting GUI drawn afterwards.
		GUI.matrix = oldMatrix;
	}
}
