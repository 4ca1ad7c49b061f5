/*
 * Static helpers that read levels and cats from DataBase.Query and empty the SpecialEvent table.
 */
using System;
using System.Collections.Generic;

public class SqlQuery
{
    /// <summary>
    /// Highest level the player has reached.
    /// </summary>
    public static int getMaxLevel()
    {
        // IFNULL makes an empty Levels table give 0 instead of NULL; the value is read from the
        // first column of the first row.
        return Convert.ToInt32(DataBase.Query("SELECT IFNULL(MAX(Level), 0) FROM Levels")[0][0]);
    }

    public static void clearDBSE()
    {
        DataBase.Query("DELETE FROM SpecialEvent");
    }

    public static CatClass[] getCats()
    {
        List<CatClass> cats = new List<CatClass>();
        // Rows are ordered by UIIndex, so GameControll.Cats and album entries follow that order.
        foreach (object[] row in DataBase.Query("SELECT UIIndex, Price, UnlockLevel FROM Cats ORDER BY UIIndex"))
        {
            cats.Add(new CatClass { UIIndex = Convert.ToInt32(row[0]), Price = Convert.ToInt32(row[1]), UnlockLevel = Convert.ToInt32(row[2]) });
        }
        return cats.ToArray();
    }
}
