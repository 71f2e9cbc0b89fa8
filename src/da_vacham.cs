/*
 * Start gathers every object tagged collisionName, sets count to their number and calls
 * MaskOpacity on each with zeros. Each matching contact plays a sound, disables that object's
 * collider, calls MaskOpacity with 1 and decrements count. When Update sees zero, da runs after
 * 2.5 seconds and complete copies the four int fields into the shared Spa_Control after 3 seconds.
 */
using UnityEngine;

public class da_vacham : MonoBehaviour {
	public int count;
	public bool flag = true;
	public Spa_Control control;
	public GameObject[] listDa;
	public string collisionName;
	private Collider2D other;
	public int intMuiten;
	public int intMouse;
	public int intButton;
	public int intImage;

	// Use this for initialization
	void Start () {
		control = GameObject.FindGameObjectWithTag("Body").GetComponent<Spa_Control>();
		listDa = GameObject.FindGameObjectsWithTag(collisionName);
		// If no object carries the tag, count starts at 0 and both calls are scheduled on the
		// first Update.
		count = listDa.Length;
		foreach (GameObject da in listDa) 
			Spa_Control.MaskOpacity (da, 0f,0f);
	}
	// Update is called once per frame
	void Update () {
		// Setting count to -1 ends this check, so it schedules the calls once.
		if (count == 0) {
			count = -1;
			Invoke("da",2.5f);
			control.intMouse = 0;
			Invoke ("complete", 3.0f);
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == collisionName) {
			GameObject Audio = GameObject.Find("nhac_chuomda");
			Audio.audio.Play ();
			this.other = other;
			other.gameObject.collider2D.enabled = false;
			Spa_Control.MaskOpacity (this.other.gameObject,1f,0f);
			count--;
			control.intMuiten = 0;
		}
	}
	void complete()
	{
		count = -1;
		control.intMuiten = intMuiten;
		control.intMouse = intMouse;
		control.intButton = intButton;
		control.intImage = intImage;
	}
	void da()
	{
		foreach (GameObject da in listDa) 
			Spa_Control.MaskOpacity (da,0f,1.5f);
		// Only a parent named mouse8 also switches off the two named children of bantay.
		if (transform.parent.gameObject.name=="mouse8") {
			GameObject tay = GameObject.Find ("bantay");
			foreach (Transform child in tay.transform) {
				if (child.name=="ngontaytham_1" || child.name=="ngontaytham_2")
					child.gameObject.SetActive(false);
			}
		}
	}
	
}
