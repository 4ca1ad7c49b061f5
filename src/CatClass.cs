/// <summary>
/// Cat record: the first three fields come from the Cats table, the last two from PlayerPrefs.
/// </summary>
public class CatClass
{
    public int UIIndex;
    public int Price;
    public int UnlockLevel;
    public int Status;
    public int notificationStatus;
}
