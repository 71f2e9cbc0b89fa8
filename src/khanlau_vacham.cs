/*
 * Wipes objects tagged collisionName one at a time. A trigger that stays on an object starts a 2 s
 * wipe, and when the wipe ends the object fades through MaskOpacity and count drops. When count
 * reaches zero, Update copies the inspector values into Spa_Control and destroys every listed
 * object.
 */
using UnityEngine;

public class khanlau_vacham : MonoBehaviour
{
    public Spa_Control control;
    public string collisionName;
    public GameObject[] listObj;
    public int count;
    public int intMuiten;
    public int intMouse;
    public int intButton;
    public int intImage;
    public bool flag=true;
    public int intTay;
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
            // complete sets count to -1 first, so this block and the Destroy loop run only once.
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
        control.intImage = intImage;
    }

    public void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == collisionName)
        {
            // OnTriggerStay2D fires every physics step, but flag stays false until setEnable runs
            // 2 s later, so a new object is taken only after the current one finishes.
            if (flag == true)
            {
                GameObject Audio = GameObject.Find("nhac_khanlau");
                Audio.audio.Play();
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
            Spa_Control.MaskOpacity(this.other.gameObject, 0f, 2f);
            count--;
        }
    }
}
