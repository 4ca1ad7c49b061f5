/*
 * Button for one language entry; the controller sets its index and owner when it creates the
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguagesButton : MonoBehaviour
{
    [HideInInspector] public int index;
    public Text lengText;
    [HideInInspector] public LanguagesController windowLaun;
    public GameObject selectedElement;

	public void changeLanguage()
    {
        windowLaun.changeLanguage(index);
    }
}
