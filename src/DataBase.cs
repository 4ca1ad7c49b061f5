/*
 * Reads localized strings from a SQLite file under the persistent data path. The constructor seeds
 * that file from the bundled SQL script when it is missing, then caches the language number from
 * player prefs. Each text getter goes through one query that prefers the cached language and falls
 * back to language 0, and every query opens its own connection and returns all rows as object
 * arrays.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// Opens the game's SQLite file, created from StreamingAssets/database.sql on first use, and reads
/// texts in the selected language, falling back to English (language 0).
/// </summary>
public class DataBase
{
    public static string path
    {
        get { return Application.persistentDataPath + "/woolyblast.sqlite"; }
    }

    int language;

    public DataBase()
    {
        if (!File.Exists(path))
        {
            Query(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "database.sql")));
        }
        updateLang();
    }

    public void updateLang()
    {
        // With no saved preference GetInt returns 0, so texts come in language 0.
        language = PlayerPrefs.GetInt("SelectedLanguage");
    }

    public string getInGameText(string key)
    {
        return getText("InGameText", key);
    }

    public string getcatDesText(string key)
    {
        return getText("CatText", key);
    }

    public string getItemDesText(string key)
    {
        return getText("ItemText", key);
    }

    string getText(string table, string key)
    {
        // Sorting Lang descending puts the selected language first: with language 3 and rows for 3
        // and 0, the row for 3 wins; a missing key gives no row, so the caller gets an empty
        // string.
        List<object[]> rows = Query("SELECT Text FROM " + table + " WHERE Key = $p0 AND Lang IN ($p1, 0) ORDER BY Lang DESC LIMIT 1", key, language);
        return rows.Count > 0 ? (string)rows[0][0] : "";
    }

    /// <summary>
    /// Runs sql with values bound to $p0, $p1, ... and returns the rows it reads.
    /// </summary>
    public static List<object[]> Query(string sql, params object[] values)
    {
        List<object[]> rows = new List<object[]>();
        using (SqliteConnection connection = new SqliteConnection("Data Source=" + path))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                // Values bind by position, so values[0] fills $p0.
                command.Parameters.AddWithValue("$p" + i, values[i]);
            }
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            }
        }
        return rows;
    }
}
