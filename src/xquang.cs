/*
 * Counts the objects tagged collisionName at start and hides each one with MaskOpacity. Each
 * object is then shown when the trigger enters it, and the nhac_kinhlup sound plays. Once all are
 * shown, Update hides them again at 2.5 s. At 3 s, complete copies the inspector values into
 * Spa_Control and plays a second sound.
 */
using UnityEngine;

public class xquang : MonoBehaviour
{
    public int count;
    public Spa_Control control;
    public GameObject[] listXquang;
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
        listXquang = GameObject.FindGameObjectsWithTag(collisionName);
        count = listXquang.Length;
        foreach (GameObject objXquang in listXquang)
        {
            Spa_Control.MaskOpacity(objXquang, 0f, 0f);
        }
    }
    void Update()
    {
        if (count == 0)
        {
            // Setting -1 stops this block from repeating while the two delayed calls are pending.
            // Zeroing intMouse holds it at 0 until complete restores it.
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
        // play nhac
        GameObject Audio = GameObject.Find("nhac_truocbangbo");
        Audio.audio.Play(); 
    }

    void x_quang()
    {
        foreach (GameObject objXquang in listXquang)
        {
            Spa_Control.MaskOpacity(objXquang, 0f, 0.5f);
        }
    }
}
