using UnityEngine;

/// <summary>
/// Sits on the object tagged "Body". Each step's complete() writes the next step's values here.
/// </summary>
public class Spa_Control : MonoBehaviour {
	public int intMuiten, intMouse, intButton, intImage, intMask;

	/// <summary>
	/// Takes obj's opacity to opacity over time seconds, at once for 0.
	/// </summary>
	public static void MaskOpacity(GameObject obj, float opacity, float time) {
		iTween.FadeTo(obj, opacity, time);
	}
}
