/*
 * Loads a comma-separated text asset from Resources and indexes its rows by their first column,
 * skipping the header row. Each stored list holds every column, including the key. GetField
 * returns null for an unknown ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LieBiaoFieldReader {
	TextAsset txt;
	public Dictionary<string, List<string>> values;
	public LieBiaoFieldReader(){
		values=new Dictionary<string,List<string>>();
	}
    public void LoadData(string filename) 
    {
        txt = Resources.Load(filename, typeof(TextAsset)) as TextAsset;
        // Splitting on either CR or LF and removing empty entries drops the blank pieces between
        // CRLF pairs. For example, "id,a\r\n1,x" gives two lines, and row "1" is stored as
        // ["1","x"].
        string[] lines = txt.text.Split("\r\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
        string[][] rets = new string[lines.Length][];
        for (int i = 0; i < lines.Length; i++)
        {
            rets[i] = lines[i].Split(",".ToCharArray());
            if (i == 0)
            {
                continue;
            }
            List<string> values2 = new List<string>();
            for (int j = 0; j < rets[i].Length; j++)
            {
                values2.Add(rets[i][j]);
               
            }
            // Dictionary.Add throws if a key is already present. This happens with a repeated
            // first column, or when LoadData is called twice with the same file.
            values.Add(rets[i][0] , values2);
        }
    }
    public List<string> GetField(string ID) 
    {
        if (values.ContainsKey(ID)) 
        {
            return values[ID];
        
        }
        return null;
    }
    public ArrayList GetArray() 
    {
        ArrayList pp = new ArrayList();
        foreach (string e in values.Keys) 
        {
            pp.Add(values[e]);
        }
        return pp;
    }
}
