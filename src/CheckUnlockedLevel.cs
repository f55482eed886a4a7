/*
 * Makes this button clickable when the PlayerPrefs int named after this GameObject equals 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckUnlockedLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt(name) == 1)
        {
            GetComponent<Button>().interactable = true;
        }
	}
}
