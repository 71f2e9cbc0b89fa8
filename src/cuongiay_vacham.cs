/*
 * Waits for trigger contacts from objects tagged ngontro or ngonaput, calling MaskOpacity with 1
 * on the matching group for each. Start gathers the two groups by the tags in collisionName1 and
 * collisionName2 and calls MaskOpacity on both with 0. Once numclick reaches 2, banggian calls
 * MaskOpacity with 0 on both groups and complete copies this component's int fields into the
 * shared Spa_Control.
 */
using UnityEngine;

public class cuongiay_vacham : MonoBehaviour {
	public int count;
	public bool flag = true;
	public Spa_Control control;
	public GameObject[] listObj1;
	public GameObject[] listObj2;
	public string collisionName1;
	public string collisionName2;
	private Collider2D other;
	public int intMuiten;
	public int intMouse;
	public int intButton;
	public int intImage;
	public int numclick;

	void Start(){
		control = GameObject.FindGameObjectWithTag("Body").GetComponent<Spa_Control>();
		listObj1 =GameObject.FindGameObjectsWithTag(collisionName1);
		listObj2 =GameObject.FindGameObjectsWithTag(collisionName2);
		foreach (GameObject obj1 in listObj1) {
			Spa_Control.MaskOpacity(obj1, 0f, 0.5f);
		}
		foreach (GameObject obj2 in listObj2) {
			Spa_Control.MaskOpacity(obj2, 0f, 0.5f);
		}
	}
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		// The sound plays on every contact before any tag check, including contacts that match
		// neither tag.
		GameObject Audio = GameObject.Find("nhac_danbang");
		Audio.audio.Play ();
		if (other.gameObject.tag == "ngontro") {
			other.gameObject.collider2D.enabled = false;
			this.other = other;
			// numclick counts contacts from either tag, so any two contacts reach 2, not
			// necessarily one of each.
			numclick++;
			foreach (GameObject obj1 in listObj1) {
				Spa_Control.MaskOpacity (obj1, 1f, 0.5f);
			}
		}
		if (other.gameObject.tag == "ngonaput") {
			other.gameObject.collider2D.enabled = false;
			this.other = other;
			numclick++;
			foreach (GameObject obj2 in listObj2) {
				Spa_Control.MaskOpacity (obj2, 1f, 0.5f);
			}
		}
		// Bandages fade out at 2.5 s, and the next step's values reach control at 3 s; numclick
		// then moves past 2, so later contacts schedule nothing.
		if (numclick==2) {
			numclick++;
			Invoke("banggian",2.5f);
			control.intMouse = 0;
			Invoke("complete",3.0f);
		}
	}
	
	void complete()
	{
		control.intMuiten = intMuiten;
		control.intMouse = intMouse;
		control.intButton = intButton;
		control.intImage = intImage;
	}
	void banggian()
	{
		foreach (GameObject obj2 in listObj2) {
			Spa_Control.MaskOpacity (obj2, 0f, 1.5f);
		}
		foreach (GameObject obj1 in listObj1) {
			Spa_Control.MaskOpacity (obj1, 0f, 1.5f);
		}
	}
}
