/*
 * Static helpers run SQL through DataBase.Query. They turn the Chars and Requeriments rows into
 * dictionaries keyed by name, and setChar writes back one char's count.
 */
using System;
using System.Collections.Generic;

public class SQLiteQueriesClass
{
    /// <summary>
    /// Owned chars by name.
    /// </summary>
    public static Dictionary<string, CharClass> getChars()
    {
        Dictionary<string, CharClass> chars = new Dictionary<string, CharClass>();
        foreach (object[] row in DataBase.Query("SELECT Name, Cant FROM Chars"))
        {
            // If two rows share a name, the later row overwrites the earlier one. Convert.ToInt32
            // accepts whatever numeric type the row holds.
            chars[(string)row[0]] = new CharClass { Cant = Convert.ToInt32(row[1]) };
        }
        return chars;
    }

    /// <summary>
    /// Chars a level takes to play, by name.
    /// </summary>
    public static Dictionary<string, int> getRequeriments(int level)
    {
        Dictionary<string, int> requeriments = new Dictionary<string, int>();
        foreach (object[] row in DataBase.Query("SELECT Name, Cant FROM Requeriments WHERE Level = $p0", level))
        {
            requeriments[(string)row[0]] = Convert.ToInt32(row[1]);
        }
        return requeriments;
    }

    public static void setChar(string name, int cant)
    {
        // A name with no row updates nothing and adds no row.
        DataBase.Query("UPDATE Chars SET Cant = $p0 WHERE Name = $p1", cant, name);
    }
}
