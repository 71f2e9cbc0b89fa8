/*
 * Applies medicine to objects tagged collisionName one at a time. A trigger that stays on an
 * object plays the parent's thuoc animation and turns off that object's collider. Two seconds
 * later, setEnable returns the Animator to Idle, fades the object through MaskOpacity and
 * decrements count. When count reaches zero, complete copies the inspector values, including
 * intMask, into Spa_Control, and every listed object is destroyed.
 */
using UnityEngine;

public class thuoc_vacham : MonoBehaviour
{
    public Spa_Control control;
    public string collisionName;
    public GameObject[] listObj;
    public int count;
    public int intMuiten;
    public int intMouse;
    public int intButton;
    public int intImage;
    public int intMask;
    public int intMt;
    public bool flag=true;
    Collider2D other;

    void Start()
    {
        control = GameObject.FindGameObjectWithTag("Body").GetComponent<Spa_Control>();
        listObj = GameObject.FindGameObjectsWithTag(collisionName);
        count = listObj.Length;
    }	
    public virtual void Update()
    {
        if (count == 0)
        {
            complete();
            foreach (GameObject obj in listObj)
            {
                Destroy(obj);
            }
        }
    }

    public virtual void complete()
    {
        count = -1;
        control.intMuiten = intMuiten;
        control.intMouse = intMouse;
        control.intButton = intButton;
        control.intMask = intMask;
        control.intImage = intImage;
    }

    public void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == collisionName)
        {
            if (flag == true)
            {
                GameObject Audio = GameObject.Find("nhac_racbot");
                Audio.audio.Play();
                transform.parent.gameObject.GetComponent<Animator>().Play("thuoc");
                // count drops only inside setEnable, so the step cannot finish until the last 2 s
                // delay has run. flag blocks new objects until then.
                Invoke("setEnable", 2f);
                flag = false;
                other.gameObject.collider2D.enabled = false;
                this.other = other;
            }
        }
    }
    public void setEnable()
    {
        if (flag == false)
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
            // this.other still holds the object stored when this delay started, because flag kept
            // later triggers from replacing it.
            Spa_Control.MaskOpacity(this.other.gameObject, 0f, 2f);
            count--;
        }
    }
}
