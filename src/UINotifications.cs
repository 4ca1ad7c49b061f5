using UnityEngine;

/// <summary>
/// Shows the album badge while any cat is still new to the player.
/// </summary>
public class UINotifications : MonoBehaviour
{
    public GameObject badge;

    void Start()
    {
        checkNotifications();
    }

    public void checkNotifications()
    {
        bool anyNew = false;
        for (int i = 0; i < GameControll.instance.Cats.Length; i++)
        {
            if (GameControll.instance.Cats[i].notificationStatus == 1)
            {
                anyNew = true;
            }
        }
        badge.SetActive(anyNew);
    }
}
