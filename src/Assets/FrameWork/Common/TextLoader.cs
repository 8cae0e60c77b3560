/*
 * Static helpers that read a Resources asset as text, split it into non-empty lines, or map each
 * line's first tab-separated field to all of that line's fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static class TextLoader  {
    public static string LoadStr(string path) 
    { return Resources.Load(path).ToString();
    }
    public static string[] LoadStrArray(string path)
    {
        string str = LoadStr(path);
        return str.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
    }
    public static Dictionary<string,string[]> LoadStrDictionary(string path)
    {
        string[] row = LoadStrArray(path);
        Dictionary<string,string[]> dic = new Dictionary<string,string[]>();
        for (int i = 0; i < row.Length; i++)
        {
            string[] arr = row[i].Split('\t');
            // No header line is skipped, and the key stays at index 0 of its array. A repeated
            // first field throws ArgumentException.
            dic.Add(arr[0],arr);
        }
        return dic;

    }

}
