/*
 * Counts the objects tagged collisionName at start and hides each one with MaskOpacity. It then
 * reveals each one the first time a trigger touches it. When the last one is revealed, Update
 * hides them all again after 1 s, and at 1.1 s it copies the inspector values to the Spa_Control
 * found on the object tagged Body.
 */
using UnityEngine;

public class kem_vacham : MonoBehaviour
{
    public int count;
    public Spa_Control control;
    public GameObject[] listKem;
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
        listKem = GameObject.FindGameObjectsWithTag(collisionName);
        count = listKem.Length;
        foreach (GameObject objKem in listKem)
        {
            Spa_Control.MaskOpacity(objKem, 0f, 0f);
        }
    }
    void Update()
    {
        if (count == 0)
        {
            // Setting -1 keeps this block from running again on later frames. If no objects carry
            // the tag, count starts at 0 and the step finishes straight away.
            count = -1;
            Invoke("kem", 1f);
            control.intMouse = 0;
            Invoke("complete", 1.1f);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == collisionName)
        {
            GameObject Audio = GameObject.Find("nhac_xoathuoc");
            Audio.audio.Play();
            this.other = other;
            // Turning off the touched object's collider stops it from entering again, so count
            // drops once per object.
            other.gameObject.collider2D.enabled = false;
            Spa_Control.MaskOpacity(this.other.gameObject, 1f, 0.5f);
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

    void kem()
    {
        foreach (GameObject objKem in listKem)
        {
            Spa_Control.MaskOpacity(objKem, 0f, 0.5f);
        }
    }
}
