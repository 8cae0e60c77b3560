/*
 * Keeps a string map persisted in a single PlayerPrefs entry in the form ";key:value;key:value".
 * LoadSaveData chooses that entry, so it must come before any write. Each WriterSaveDdata call
 * rewrites the whole entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class SaveReader {
    private string filename;
    public Dictionary<string,string> values =new Dictionary<string,string>();
	public SaveReader () {
	
	}

    public void LoadSaveData(string recordName)
    {
        filename = recordName;
        string str = PlayerPrefs.GetString(recordName);
        // The saved text starts with ';', so the first piece is empty and the loop starts at 1. An
        // unset entry reads as "" and loads nothing.
        string[] strarr = str.Split(";".ToCharArray());
        string[][] sarr = new string[strarr.Length][];
        for (int i = 1; i < strarr.Length; i++)
        {
            sarr[i] = strarr[i].Split(":".ToCharArray());
            // Entries are added to any already held, so loading a key that is already present
            // throws ArgumentException. Keys and values must not contain ';' or ':', since those
            // are the separators.
            values.Add(sarr[i][0],sarr[i][1]);
        }
    }
    public void WriterSaveDdata(string key,string v)
    {
       
        values[key] = v;
        SetSaveData();
    }
    public void SetSaveData()
    {
        string str=null;
         foreach (KeyValuePair<string, string> val in values)
         {
            string kv=val.Key+":"+val.Value;
             // str starts as null, and null + ";" gives ";", which produces the leading separator;
             // e.g. {a:1, b:2} becomes ";a:1;b:2".
             str=str+";"+kv;
                 
                 
         }
         PlayerPrefs.SetString(filename, str);
    }

    public string GetField(string name)
    {
        if (values.ContainsKey(name))
        {
            return values[name];
        }
        return null;
    }
}
