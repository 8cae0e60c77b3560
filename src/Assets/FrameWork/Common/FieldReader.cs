/*
 * Loads a comma-separated text resource into a three-level lookup and reads cells back as strings,
 * ints or floats. The levels are first column, then second column, then header name to cell text.
 * LoadData must run before any GetField call, and it replaces whatever an earlier load held. The
 * two-argument getters read the row whose second column is "1". The numeric getters parse what the
 * string getters return.
 */
using UnityEngine;
using System.Collections.Generic;

public class FieldReader
{

   /// <summary>
   /// Keyed by first-column value, then second-column value, and the innermost map goes from header
   /// name to that row's cell. Example: header "ID,Lvl,Name" and row "7,1,Fire" give
   /// values["7"]["1"]["Name"] == "Fire".
   /// </summary>
   public Dictionary<string, Dictionary<string, Dictionary<string,string>>> values;

    TextAsset txt;

    public FieldReader()
    {
        values = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
    }
    public void LoadData(string filename)
    {
        values.Clear();
        txt = Resources.Load(filename, typeof(TextAsset)) as TextAsset;
        // Splitting on both '\r' and '\n' with empty entries removed copes with either line ending
        // and drops blank lines, so the first non-empty line is taken as the header.
        string[] lines = txt.text.Split("\r\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
        string[][] array = new string[lines.Length][];

        for (int i = 0; i < lines.Length; ++i)
        {
            array[i] = lines[i].Split(",".ToCharArray());

            if (i == 0) continue;

            //设置一行字段 顺序列表
            Dictionary<string, string> row = new Dictionary<string, string>();

            // Cells beyond the header's width are dropped, and a short row simply lacks its
            // trailing fields. A header name used twice makes Add throw.
            for (int j = 0; j < array[i].Length && j < array[0].Length; ++j)
            {
                //添加每一行数据 字段和对应数值
                row.Add(array[0][j], array[i][j]);
            }

            // Each data row needs at least two cells. A second row with the same first and second
            // column makes Add throw ArgumentException, so each pair must be unique in the file.
            if (values.ContainsKey(array[i][0]))
            {
                Dictionary<string, Dictionary<string, string>> Row2 = values[array[i][0]];
                Row2.Add(array[i][1], row);
            }
            else
            {
                //添加ID到dic
                Dictionary<string, Dictionary<string, string>> Row2 = new Dictionary<string, Dictionary<string, string>>();
                Row2.Add(array[i][1], row);
                values.Add(array[i][0], Row2);
            }
        }
    }

    public string GetField(string name,string lvl,  string v)
    {
        if (values.ContainsKey(name))
        {
            Dictionary<string, Dictionary<string, string>> Row = values[name];
            if (Row.ContainsKey(lvl))
            {
                // A known name and level with an unknown field name throws KeyNotFoundException
                // rather than returning null.
                return Row[lvl][v];
            }
            return null;
        }
        return null;
    }
    public string GetField(string name,  string v)
    {
        if (values.ContainsKey(name))
        {
            Dictionary<string, Dictionary<string, string>> Row = values[name];
            if (Row.ContainsKey("1"))
            {
                return Row["1"][v];
            }
            return null;

        }
        return null;
    }
	     
    public int GetFieldInt(string name,string lvl,  string v)
    {
        // A missing name or level passes null to int.Parse, which throws ArgumentNullException;
        // the float and two-argument versions behave the same way.
        return int.Parse(GetField(name,lvl, v));
    }
    public float GetFieldFloat(string name,  string lvl, string v)
    {
        return float.Parse(GetField(name, lvl,v));
    }

	 public int GetFieldInt(string name,  string v)
    {
        return int.Parse(GetField(name,v));
    }
    public float GetFieldFloat(string name,  string v)
    {
        return float.Parse(GetField(name, v));
    }
}
