/*
 * Handles a tapping step. Each tagged object the trigger enters is hidden at once, a copy of dam
 * is spawned at its position, and the parent plays its nhip animation. For the next second, flag
 * makes the trigger ignore other objects; setEnable then returns the Animator to Idle. When count
 * reaches zero, complete copies the inspector values to Spa_Control, plays a sound, and swaps
 * anim_mat for anim_matnham under anim_tong.
 */
using UnityEngine;

public class nhip_vacham : MonoBehaviour {
    public string collisionName;
    public GameObject[] listObj;
    public int count;
    public Spa_Control control;
    public int intMuiten;
    public int intMouse;
    public int intButton;
    public int intImage;
    public bool flag=true;
    public GameObject dam;
    Collider2D other;

	void Start () {
        control = GameObject.FindGameObjectWithTag("Body").GetComponent<Spa_Control>();
        listObj = GameObject.FindGameObjectsWithTag(collisionName);
        count = listObj.Length;
	}
	
	void Update () {
	    if(count == 0)
        {
            complete();
            foreach (GameObject obj in listObj)
            {
                Destroy(obj);
            }
        }
	}

    void complete()
    {
        count = -1;
        control.intMuiten = intMuiten;
        control.intMouse = intMouse;
        control.intButton = intButton;
        control.intImage = intImage;
        // play nhac
        GameObject Audio = GameObject.Find("nhac_saunhogai");
        Audio.audio.Play(); 
        Transform mat = GameObject.Find("anim_tong").transform.FindChild("anim_mat");
        mat.gameObject.SetActive(false);
        Transform matNham = GameObject.Find("anim_tong").transform.FindChild("anim_matnham");
        matNham.gameObject.SetActive(true);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == collisionName) 
        {
            if (flag == true)
            {
                GameObject Audio = GameObject.Find("nhac_nhogai");
                Audio.audio.Play();
                transform.parent.gameObject.GetComponent<Animator>().Play("nhip");
                Invoke("setEnable", 1f);
                flag = false;
                other.gameObject.collider2D.enabled = false;
                this.other = other;
                Spa_Control.MaskOpacity(this.other.gameObject, 0f, 0f);
                count--;
                // The copy of dam is placed at the touched object's world position with no
                // rotation and no parent.
                Instantiate(dam, other.transform.position, Quaternion.identity);
                control.intMuiten = 0;
            }
        }
    }
    void setEnable()
    {
        if (flag == false)
        {
            flag = true;
            // set animation idle again
            if (this != null)
            {
                // GetComponentInParent looks at this object first and then its parents. The
                // trigger code uses the direct parent's Animator instead.
                Animator ani = this.GetComponentInParent<Animator>();
                if (ani != null)
                {
                    ani.Play("Idle");
                }
            }
        }
    }
}
