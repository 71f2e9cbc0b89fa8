/*
 * Runs an injection step. Each tagged object the trigger enters fades through MaskOpacity, the
 * parent plays its tiem animation, and count drops. For 0.5 s, flag makes the trigger ignore other
 * objects, until setEnable restores Idle. When count reaches zero, the listed objects are
 * destroyed at once, intMouse is zeroed, and complete applies the inspector values 1.5 s later.
 */
using UnityEngine;

public class tiem_vacham : MonoBehaviour {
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
            // Setting -1 keeps this block from running again during the 1.5 s wait before
            // complete.
            count = -1;
            Invoke("complete", 1.5f);
            // intMouse stays at 0 through the delay, and complete then writes the inspector value
            // back.
            control.intMouse = 0;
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
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == collisionName) 
        {
            if (flag == true)
            {
                GameObject Audio = GameObject.Find("nhac_xilanh");
                Audio.audio.Play();
                transform.parent.gameObject.GetComponent<Animator>().Play("tiem");
                Invoke("setEnable", 0.5f);
                flag = false;
                other.gameObject.collider2D.enabled = false;
                this.other = other;
                Spa_Control.MaskOpacity(this.other.gameObject, 0f, 1.5f);
                count--;
                // intMuiten is zeroed on every hit and gets its inspector value back only in
                // complete.
                control.intMuiten = 0;
            }
        }
    }
    void setEnable()
    {
        if(flag == false)
        {
            flag = true;
            // set animation idle again
            if (this != null)
            {
                Animator ani = this.GetComponentInParent<Animator>();
                if (ani != null)
                {
                    ani.Play("Idle");
                }
            }
        }
    }
}
