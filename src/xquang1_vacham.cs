/*
 * Hides the objects tagged collisionName at start and shows each one as the trigger enters it,
 * playing the nhac_kinhlup sound. All are hidden again 2.5 s after the last one is shown. At 3 s,
 * complete copies the inspector values into Spa_Control and turns on the collider_ngontro collider
 * found under Tong/BanTay/taysap/bantaysap.
 */
using UnityEngine;

public class xquang1_vacham : MonoBehaviour
{
    public int count;
    public Spa_Control control;
    public GameObject[] listXquang1;
    public string collisionName;
    public int intMuiten;
    public int intMouse;
    public int intButton;
    public int intImage;
    public bool flag=true;
    Collider2D other;
    void Start()
    {
        control = GameObject.FindGameObjectWithTag("Body").GetComponent<Spa_Control>();
        listXquang1 = GameObject.FindGameObjectsWithTag(collisionName);
        count = listXquang1.Length;
        foreach (GameObject objXquang in listXquang1)
        {
            Spa_Control.MaskOpacity(objXquang, 0f, 0f);
        }
    }
    void Update()
    {
        if (count == 0)
        {
            // Setting -1 stops this block from repeating while x_quang and complete are pending.
            // If no objects carry the tag, count starts at 0 and this runs on the first frame.
            count = -1;
            Invoke("x_quang", 2.5f);
            control.intMouse = 0;
            Invoke("complete", 3f);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == collisionName)
        {
            GameObject Audio = GameObject.Find("nhac_kinhlup");
            Audio.audio.Play();
            this.other = other;
            // Turning off the collider keeps the same object from lowering count twice.
            other.gameObject.collider2D.enabled = false;
            Spa_Control.MaskOpacity(this.other.gameObject, 1f, 0f);
            count--;
        }
    }
    void complete()
    {
        count = -1;
        control.intMuiten = intMuiten;
        control.intMouse = intMouse;
        control.intButton = intButton;
        control.intImage = intImage;
        Transform tran = GameObject.Find("Tong").transform.FindChild("BanTay").FindChild("taysap").FindChild("bantaysap").FindChild("collider_ngontro");
        tran.gameObject.collider2D.enabled = true;
    }

    void x_quang()
    {
        foreach (GameObject objXquang in listXquang1)
        {
            Spa_Control.MaskOpacity(objXquang, 0f, 0.5f);
        }
    }
}
