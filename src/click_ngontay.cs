/*
 * When the object is clicked, copies four stage values into the Spa_Control found on the "Body"
 * object. If the object's name is one of three collider names, it also hides "Tong" and shows or
 * moves the matching child under "Tong2".
 */
using UnityEngine;

public class click_ngontay : MonoBehaviour {
	public int intMuiten, intMouse, intButton, intImage;

	public Spa_Control control;

	public bool flag= true;

	void Start () {
		control = GameObject.FindGameObjectWithTag ("Body").GetComponent<Spa_Control>();
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// intMask is not copied here, so the control keeps its current intMask value.
	/// </summary>
	void complete(){
		control.intMuiten = intMuiten;
		control.intMouse = intMouse;
		control.intButton = intButton;
		control.intImage = intImage;

	}
	void OnMouseDown(){
		complete ();
		if (this.name == "collider_ngontro") {
			GameObject tong=GameObject.Find ("Tong");
			// A time of zero makes iTween scale "Tong" down at once instead of animating it.
			iTween.ScaleTo (tong, Vector3.zero, 0F);
			
			Transform ngon=GameObject.Find ("Tong2").transform.FindChild ("ngontro");	
			ngon.gameObject.SetActive (true);
			
		}
		if (this.name == "collider_ngongiua") {
			GameObject tong=GameObject.Find ("Tong");
			iTween.ScaleTo (tong, Vector3.zero, 0F);
			
			GameObject ngon= GameObject.Find ("Tong2").transform.FindChild ("ngongiua").gameObject;	
			// Moves the child to a fixed world position, with a time of zero so it jumps there.
			iTween.MoveTo (ngon, new Vector3 (0, -1.665506f, 0), 0F);
			
		}
		if (this.name == "collider_ngonut") {
			GameObject tong=GameObject.Find ("Tong");
			iTween.ScaleTo (tong, Vector3.zero, 0F);
			
			GameObject ngon= GameObject.Find ("Tong2").transform.FindChild ("ngonut").gameObject;
			iTween.MoveTo (ngon, new Vector3 (0, -1.665506f, 0), 0F);

		}
	}
	
}
