/*
 * Start gathers the objects tagged collisionName and counts them. Each accepted contact plays a
 * sound and the parent's "tiem" animation, disables the object's collider, calls MaskOpacity with
 * 0 and 1.5 and decrements count, with flag blocking further contacts for half a second. When
 * count reaches zero, Update destroys all gathered objects, bantayngua runs after 1 second and
 * complete copies the int fields into Spa_Control after 2.5 seconds.
 */
using UnityEngine;

public class kimtiem_vacham : MonoBehaviour {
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
			Invoke("bantayngua",1f);
			Invoke("complete",2.5f);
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
		// The flag check means only one contact is accepted per half second, whichever tagged
		// object causes it.
		if (other.gameObject.tag == collisionName && flag == true) {
			GameObject Audio = GameObject.Find("nhac_xilanh");
			Audio.audio.Play ();
			this.transform.parent.gameObject.GetComponent<Animator>().Play("tiem");
			Invoke("setEnable",0.5f);
			flag = false;
			other.gameObject.collider2D.enabled = false;
			this.other = other;
			Spa_Control.MaskOpacity (this.other.gameObject,0f,1.5f);
			count--;
			control.intMuiten = 0;
		}
	}
	void setEnable() {
		if (flag == false) {
			flag = true;
			if (this != null) {
				Animator anim = this.GetComponentInParent<Animator>();
				if (anim != null) {
					anim.Play("Idle");
				}
			}
		}
	}

	void bantayngua(){
		GameObject bantay = GameObject.Find ("bantay");
		// GameObject.Find returns only active objects, so taysap must be active here; bantaysap is
		// then reached as its child.
		bantay.SetActive (false);
		Transform tay = GameObject.Find ("taysap").transform.FindChild ("bantaysap");
		// Turning on this Animator lets bantaysap start playing.
		tay.GetComponent<Animator> ().enabled = true;
	}
}
