/*
 * Start gathers the objects tagged collisionName and counts them. Each accepted contact plays a
 * sound and the parent's "keo" animation, disables the object's collider, calls MaskOpacity with
 * zeros, spawns a copy of dam where the object is and decrements count. When count reaches zero,
 * Update destroys every gathered object and complete passes the int fields to Spa_Control one
 * second later.
 */
using UnityEngine;

public class keo_vacham : MonoBehaviour {
	public string collisionName;
	public GameObject[] listObj;
	public int count;
	public bool flag = true;
	public Spa_Control control;
	private Collider2D other;
	public int intMuiten;
	public int intMouse;
	public int intButton;
	public int intImage;
	public GameObject dam;

	// Use this for initialization
	void Start () {
		control = GameObject.FindGameObjectWithTag("Body").GetComponent<Spa_Control>();
		listObj = GameObject.FindGameObjectsWithTag(collisionName);
		count = listObj.Length;
	}
	
	// Update is called once per frame
	void Update () {
		if (count == 0) {
			count = -1;
			Invoke("complete",1f);
			control.intMouse = 0;
			foreach (GameObject obj in listObj) 
				Destroy(obj);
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
	void OnTriggerEnter2D(Collider2D other)
	{
		// While flag is false, any contact is ignored, even from a different tagged object, until
		// setEnable runs one second later.
		if (other.gameObject.tag == collisionName && flag == true) {
			GameObject Audio = GameObject.Find("nhac_keocat");
			Audio.audio.Play ();
			this.transform.parent.gameObject.GetComponent<Animator>().Play("keo");
			Invoke("setEnable",1f);
			flag = false;
			other.gameObject.collider2D.enabled = false;
			this.other = other;
			Spa_Control.MaskOpacity (this.other.gameObject,0f,0f);
			count--;
			Instantiate(dam,other.transform.position,Quaternion.identity);
			control.intMuiten = 0;
		}
	}
	void setEnable() {
		if (flag == false) {
			flag = true;
			if (this != null) {
				// GetComponentInParent checks this object first and then its parents, so it
				// reaches the parent Animator that played "keo" unless this object has its own.
				Animator anim = this.GetComponentInParent<Animator>();
				if (anim != null) {
					anim.Play("Idle");
				}
			}
		}
	}
}
