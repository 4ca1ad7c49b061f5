/*
 * Colours the background image white when the "hideBackground" pref is 0 and black otherwise, and
 * on extra-large devices stretches it vertically. The pref is read only in Start, but Update
 * reapplies the colour every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class RemoveBackground : MonoBehaviour
{
    int hideBackground;
    // Start is called before the first frame update
    void Start()
    {
        hideBackground = PlayerPrefs.GetInt("hideBackground");
		
		if (GameControll.instance.extraLargeDevice)
		{
			// Puts the top edge 45 units above its anchors and the bottom edge 45 below, so the
			// rect grows 90 units taller while its horizontal offsets stay the same.
			gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(gameObject.GetComponent<RectTransform>().offsetMax.x, 45.0f);
			gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(gameObject.GetComponent<RectTransform>().offsetMin.x, -45.0f);
		}

	}

    // Update is called once per frame
    void Update()
    {
        if (hideBackground == 0)
        {
        gameObject.GetComponent<Image>().color=Color.white;
        }else
        {
        gameObject.GetComponent<Image>().color=Color.black;
        }
        
    }
}
