/*
 * Fades one mask object in equal steps as a spray hits it, matching the object by name rather than
 * by tag. Until the first hit, Update keeps the mask's collider on, sets it to fromToFade.x and
 * works out the step size. Each hit plays the parent's xitkhuan animation and a sound, and moves
 * the opacity one step toward fromToFade.y. After countCollision hits, complete turns off the
 * mask's collider, copies values to Spa_Control, enables btn_exit and schedules backToHand.
 */
using UnityEngine;

public class xitkhuan_vacham : MonoBehaviour
{
    public GameObject maskObj;
    public int countCollision;
    public Vector2 fromToFade;
    int count;
    float unitOpacity;
    public Spa_Control control;
    public int intMuiten;
    public int intMouse;
    public int intButton;
    public int intImage;
    public int intMask;
    public bool flag=true;

    public virtual void Start()
    {
        control = GameObject.FindGameObjectWithTag("Body").GetComponent<Spa_Control>();
    }

    public virtual void Update()
    {
        if (count == 0)
        {
            maskObj.collider2D.enabled = true;
            Spa_Control.MaskOpacity(maskObj, fromToFade.x, 0f);
            // This is the change per hit toward fromToFade.y. For fromToFade (1, 0) and
            // countCollision 4 it is -0.25, so after two hits the value 1 + 2 * -0.25 = 0.5 is
            // passed on.
            unitOpacity = -(fromToFade.x - fromToFade.y) / countCollision;
        }
        if (count == countCollision)
        {
            maskObj.collider2D.enabled = false;
            complete();
        }
    }

    public virtual void complete()
    {
        // Setting -1 makes the count == countCollision check fail on later frames, so complete
        // runs only once.
        countCollision = -1;
        control.intMuiten = intMuiten;
        control.intMouse = intMouse;
        control.intButton = intButton;
        control.intMask = intMask;
        control.intImage = intImage;
        // backToHand runs 2 s later and overwrites intMuiten and intImage that were set here.
        Invoke("backToHand", 2f);
        Transform tran = GameObject.Find("Tong2").transform.FindChild("button").FindChild("btn_exit");
        tran.gameObject.collider2D.enabled = true;
    }
    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == maskObj.name)
        {
            transform.parent.gameObject.GetComponent<Animator>().Play("xitkhuan");
            Invoke("setEnable", 1f);
            // flag only decides whether setEnable restores Idle. Hits here are counted whatever
            // its value is.
            flag = false;
            GameObject Audio = GameObject.Find("nhac_binhxit");
            Audio.audio.Play();
            count++;
            Spa_Control.MaskOpacity(maskObj, fromToFade.x + count * unitOpacity, 1f);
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
                Animator ani = this.GetComponentInParent<Animator>();
                if (ani != null)
                {
                    ani.Play("Idle");
                }
            }
        }
    }

    void backToHand()
    {
        GameObject tong = GameObject.Find("Tong");
        iTween.ScaleTo(tong, new Vector3(1f, 1f, 0f), 0f);
        Transform tran = GameObject.Find("Tong2").transform.FindChild("ngontro");
        tran.gameObject.SetActive(false);
        Transform colliderNgongiua = GameObject.Find("Tong").transform.FindChild("BanTay").FindChild("taysap").FindChild("bantaysap").FindChild("collider_ngongiua");
        colliderNgongiua.gameObject.collider2D.enabled = true;
        control.intMuiten = 9;
        control.intImage = 101;
    }
}
