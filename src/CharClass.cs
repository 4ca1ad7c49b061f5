/// <summary>
/// How many of one char the player owns.
/// </summary>
public class CharClass
{
    public int Cant;
}
