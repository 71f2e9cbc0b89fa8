/*
 * Counts how many tagged objects this trigger touches and, once every one has been hit, moves the
 * shared Spa_Control to the next step. Start gathers all objects carrying the tag in
 * collisionName, sets count to how many there are and calls MaskOpacity on each with zeros. Each
 * matching trigger contact plays a sound, disables that object's collider, calls MaskOpacity with
 * 1 and decrements count. When Update sees zero, banggian runs after 2.5 seconds and complete
 * copies this component's four int fields into the control after 3 seconds.
 */
using UnityEngine;

public class banggian_vacham : MonoBehaviour {
	public int count;
	public bool flag = true;
	public Spa_Control control;
	public GameObject[] listBang;
	public string collisionName;
	/// <summary>
	/// Holds the latest matching collider; it is set and read only inside OnTriggerEnter2D.
	/// </summary>
	private Collider2D other;
	public int intMuiten;
	public int intMouse;
	public int intButton;
	public int intImage;

	// Use this for initialization
	void Start () {
		control = GameObject.FindGameObjectWithTag("Body").GetComponent<Spa_Control>();
		listBang = GameObject.FindGameObjectsWithTag(collisionName);
		// With no objects carrying the tag, count starts at 0 and the first Update schedules both
		// calls without any contact.
		count = listBang.Length;
		foreach (GameObject Bang in listBang) 
			Spa_Control.MaskOpacity (Bang, 0f,0f);
	}
	// Update is called once per frame
	void Update () {
		// Fade at 2.5 s and hand-off at 3 s; a count of -1 stops this block from repeating.
		if (count == 0) {
			count = -1;
			Invoke("banggian",2.5f);
			control.intMouse = 0;
			Invoke ("complete", 3.0f);
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == collisionName) {
			GameObject Audio = GameObject.Find("nhac_danbang");
			Audio.audio.Play ();
			this.other = other;
			// With its collider off, the same object cannot fire this trigger again, so it lowers
			// count only once while the collider stays disabled.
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
	void banggian()
	{
		foreach (GameObject Bang in listBang) 
			Spa_Control.MaskOpacity (Bang,0f,1.5f);
		// The parent's name chooses which extra children get switched off; a parent matching none
		// of these names only gets the MaskOpacity calls above.
		if (transform.parent.gameObject.name=="mouse7") 
			{
				GameObject tay = GameObject.Find ("bantay");
				foreach (Transform child in tay.transform) {
					if (child.name=="rachda_0" || child.name=="rachda_1")
						child.gameObject.SetActive(false);
				}
		}
		if (transform.parent.gameObject.name=="mouse16") 
		{
			GameObject tay = GameObject.Find ("bantaysap");
			foreach (Transform child in tay.transform) {
				if (child.name=="rachda_1")
					child.gameObject.SetActive(false);
			}
		}
		if (transform.parent.gameObject.name=="mouse25") 
		{
			GameObject tay = GameObject.Find ("ngontro");
			foreach (Transform child in tay.transform) {
				if (child.name=="vetthuong_5")
					child.gameObject.SetActive(false);
			}
		}
		if (transform.parent.gameObject.name=="mouse31") 
		{
			GameObject tay = GameObject.Find ("ngongiua");
			foreach (Transform child in tay.transform) {
				if (child.name=="vetthuong_ngongiua_2" || child.name=="vt_5")
					child.gameObject.SetActive(false);
				Invoke ("backToHand",3);
			}
			Transform btnExit1 = GameObject.Find ("Tong2").transform.FindChild ("button").FindChild ("btn_exit1");
			btnExit1.collider2D.enabled = true;
		}	
		if (transform.parent.gameObject.name=="mouse34") 
		{
			GameObject tay = GameObject.Find ("ngonut");
			foreach (Transform child in tay.transform) {
				if (child.name=="vt_8")
					child.gameObject.SetActive(false);
			}
			// Loads step3 1.5 seconds after banggian, which is 4 seconds after count reached zero
			// (2.5 + 1.5), so complete at 3 seconds has already run.
			Invoke("load",1.5f);
		}

	}
	void load(){
		Application.LoadLevel ("step3");
	}
	void backToHand(){
		// Puts Tong's scale and ngongiua's position back to fixed values and turns on the collider
		// found through the Tong/BanTay/taysap/bantaysap path.
		GameObject tong = GameObject.Find ("Tong");
		iTween.ScaleTo (tong, new Vector3 (1f, 1f, 0f), 0f);
		GameObject ngongiua = GameObject.Find ("Tong2").transform.FindChild ("ngongiua").gameObject;
		iTween.MoveTo (ngongiua, new Vector3 (6.12f,-1.665506f,0f), 0.0f);
		Transform colliderNgonut = GameObject.Find ("Tong").transform.FindChild ("BanTay").FindChild ("taysap").FindChild ("bantaysap").FindChild ("collider_ngonut");
		colliderNgonut.collider2D.enabled = true;
		// Runs 3 seconds after banggian, at 5.5 seconds, so these values replace the intMuiten and
		// intImage that complete set at 3 seconds.
		control.intMuiten = 10;
		control.intImage = 102;
	}
}
