// Stands in for the localization package (Language, LanguageCode): texts from one table shipped with the game's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>The languages the game switches to; each names a column of the table.</summary>
public enum LanguageCode { EN, VI, JA, KO, ZH, FR, ES, IT, RU, DE }

/// <summary>
/// Reads Languages.csv beside the game's assembly (src/Languages.csv, copied to the output): a
/// header "key,EN,VI,..." then one row a key; a field in double quotes may hold commas, spaces at
/// its ends and "" for a quote.
/// </summary>
public static class Language
{
    const string TableFile = "Languages.csv";

    static Dictionary<string, Dictionary<string, string>> table;
    static LanguageCode current = LanguageCode.EN;

    /// <summary>The current language's text for the key; the key itself when the table has no such text.</summary>
    public static string Get(string key)
    {
        if (table == null) table = Load(Path.Combine(AppContext.BaseDirectory, TableFile));
        Dictionary<string, string> row;
        string text;
        if (key != null && table.TryGetValue(key, out row) && row.TryGetValue(current.ToString(), out text) && text.Length > 0)
            return text;
        return key;
    }

    public static void SwitchLanguage(LanguageCode code) { current = code; }

    /// <summary>Host: back to English (a fresh start of the game).</summary>
    public static void Reset() { current = LanguageCode.EN; }

    static Dictionary<string, Dictionary<string, string>> Load(string path)
    {
        var rows = new Dictionary<string, Dictionary<string, string>>();
        string[] lines = File.ReadAllLines(path, Encoding.UTF8);
        List<string> header = Split(lines[0]);
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim().Length == 0) continue;
            List<string> fields = Split(lines[i]);
            var row = new Dictionary<string, string>();
            for (int c = 1; c < header.Count && c < fields.Count; c++) row[header[c]] = fields[c];
            rows[fields[0]] = row;
        }
        return rows;
    }

    static List<string> Split(string line)
    {
        var fields = new List<string>();
        var field = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < line.Length; i++)
        {
            char ch = line[i];
            if (quoted)
            {
                if (ch != '"') field.Append(ch);
                else if (i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
                else quoted = false;
            }
            else if (ch == '"') quoted = true;
            else if (ch == ',') { fields.Add(field.ToString()); field.Clear(); }
            else field.Append(ch);
        }
        fields.Add(field.ToString());
        return fields;
    }
}
