/*
 * Counts trigger hits from the object named like maskObj, and each hit plays the "keo" animation
 * and a sound and steps the mask's opacity from fromToFade.x toward fromToFade.y. Once the hit
 * count reaches countCollision, it disables the mask collider and copies its stage values into the
 * Spa_Control found on the "Body" object.
 */
using UnityEngine;

public class cat_vetthuong : MonoBehaviour {

	public GameObject maskObj;
	public int countCollision;
	public Vector2 fromToFade;
	
	private int count;
	private float unitOpacity;

	public Spa_Control control;
	public int intMuiten, intMouse, intButton, intImage, intMask;

	public bool flag=true;
		
	public virtual void Start () {
		control = GameObject.FindGameObjectWithTag ("Body").GetComponent<Spa_Control>();
	}
	
	public virtual void Update () {
		if (count == 0) {
			maskObj.collider2D.enabled = true;
			Spa_Control.MaskOpacity(maskObj, fromToFade.x, 0);
			// For example, fromToFade (1, 0) with countCollision 4 gives -0.25, so two hits leave
			// opacity 0.5 and four reach 0.
			unitOpacity = -(fromToFade.x-fromToFade.y)/countCollision;
		}
		if (count == countCollision) {
			maskObj.collider2D.enabled = false;
			complete();
		}
	}

	public virtual void complete(){	
		// A non-negative count can never equal -1, so complete runs only once.
		countCollision = -1;
		control.intMuiten = intMuiten;
		control.intMouse = intMouse;
		control.intButton = intButton;
		control.intMask = intMask;
		control.intImage = intImage;	
	}

	public virtual void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.name == maskObj.name) {
			transform.parent.gameObject.GetComponent<Animator>().Play("keo");
			// After one second, setEnable puts the parent Animator back to "Idle", but only if
			// flag is still false.
			Invoke ("setEnable", 1);
			flag = false;
			GameObject Audio =GameObject.Find ("nhac_keocat");
			Audio.audio.Play();	
			count++;
			Spa_Control.MaskOpacity(maskObj, fromToFade.x + count*unitOpacity, 1);
		}
	}

	void setEnable()
	{
		if(flag==false)
		{
			flag=true;
			if(this!=null)
			{
				Animator anim=GetComponentInParent<Animator>();
				if(anim!=null)
				{
					anim.Play("Idle");
				}
			}
		}
	}
		
}
