/*
 * Loads a comma-separated text resource into a map from each row's first cell to all of that row's
 * cells, skipping the first non-empty line as a header. LoadData replaces any earlier contents and
 * must run before GetField or GetArray.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyFieldReader
{
    public Dictionary<string, List<string>> values;

    TextAsset txt;

    public MyFieldReader()
    {
        values = new Dictionary<string, List<string>>();
    }
    public void LoadData(string filename)
    {
        values.Clear();
        txt = Resources.Load(filename, typeof(TextAsset)) as TextAsset;
        string[] lines = txt.text.Split("\r\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
        string[][] array = new string[lines.Length][];


        for (int i = 0; i < lines.Length; ++i)
        {
            array[i] = lines[i].Split(",".ToCharArray());
            if (i == 0) continue;
            //设置一行字段 顺序列表
            List<string> row = new List<string>();


            // Every cell is kept, including the key at index 0, and row width is not limited by
            // the header.
            for (int j = 0; j < array[i].Length; ++j)
            {
                //添加每一行数据 字段和对应数值
                row.Add(array[i][j]);
            }
            // A repeated first cell throws ArgumentException, so IDs must be unique in the file.
            values.Add(array[i][0],row);
        }
    }

    public List<string> GetField(string ID)
    {
        if (values.ContainsKey(ID))
        {
            // Returns the stored list itself, so a caller's edits change the loaded data.
            return values[ID];
        }
        return null;
    }
    public System.Collections.ArrayList GetArray()
    {
        System.Collections.ArrayList arr = new System.Collections.ArrayList();

        // Rows come out in the dictionary's enumeration order, each as a List<string>.
        foreach (string key in values.Keys)
        {
            arr.Add(values[key]);
        }
        return arr;
    }
}
