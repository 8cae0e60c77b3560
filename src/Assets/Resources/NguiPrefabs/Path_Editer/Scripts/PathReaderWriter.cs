/*
 * Reads and writes a flat binary list of LinePath records. Each record holds four Int32 values,
 * then start and end X/Y as doubles, then a point count, then X/Y doubles for each point. Read and
 * Write use the same field order, so Z is never stored and comes back as zero.
 */
using UnityEngine;
using System.IO;
using System.Collections;

public class PathReaderWriter
{
	public PathReaderWriter()
	{
		
	}
	
	public ArrayList Read(string filepath)
	{
		BinaryReader binReader = null;
		MemoryStream m = null;
		
		//Android  
		TextAsset bytesAse = (TextAsset)Resources.Load(filepath, typeof(TextAsset));
		// The asset is loaded through Resources, so filepath is a Resources-relative name without
		// an extension.
		m = new MemoryStream(bytesAse.bytes); 
		
		
		binReader = new BinaryReader(m);  
		ArrayList al= new ArrayList(); 
		
		try{ 
			
			// The loop only ends when a read runs past the end of the stream. A record cut off
			// midway is dropped, because it is added only after all its fields are read.
			while(true){ 
				// from to soliderIdx frompos topos points pointsCount(frompos totop)
				LinePath lp=new LinePath();
				
				lp.levelNumber = binReader.ReadInt32();
				lp.fromBuildingIdx = binReader.ReadInt32(); 
				lp.toBuildingIdx = binReader.ReadInt32(); 
				lp.soilderIdx = binReader.ReadInt32();
				
				lp.startPoint.x = (float)binReader.ReadDouble();
				lp.startPoint.y = (float)binReader.ReadDouble();
				lp.startPoint.z = 0f;
				
				lp.endPoint.x = (float)binReader.ReadDouble();
				lp.endPoint.y = (float)binReader.ReadDouble();
				lp.endPoint.z = 0f;
				
				lp.pointCount = binReader.ReadInt32();
				lp.points = new Vector3[lp.pointCount];

				for(int i=0;i<lp.pointCount;i++)
				{
					Vector3 v3 = new Vector3(0f,0f,0f);
					v3.x = (float)binReader.ReadDouble();
					v3.y = (float)binReader.ReadDouble();
					lp.points[i] = v3;
				}
				
				al.Add(lp);
			}
			
		}catch(EndOfStreamException){ 
			
		}
		
		finally{ 
			if(binReader != null) 
				binReader.Close(); 
			if(m != null) 
				m.Close(); 
		} 
		return al;

	}
	
	public void Write(string filename,ArrayList al)
	{
		// FileMode.Create replaces any existing file of that name.
		FileStream fs = new FileStream(Application.dataPath+"/"+filename,FileMode.Create,FileAccess.Write); 
		BinaryWriter bws = new BinaryWriter(fs); 
		
		
		for(int i=0;i<al.Count;i++)
		{
			LinePath lp = (LinePath)al[i];
			bws.Write(lp.levelNumber);
			bws.Write(lp.fromBuildingIdx); 
			bws.Write(lp.toBuildingIdx); 
			bws.Write(lp.soilderIdx);  
			bws.Write((double)lp.startPoint.x); 
			bws.Write((double)lp.startPoint.y); 
			bws.Write((double)lp.endPoint.x); 
			bws.Write((double)lp.endPoint.y); 
			bws.Write(lp.pointCount);
			// The loop runs to pointCount, not points.Length, so pointCount must not exceed the
			// array length.
			for(int l=0;l<lp.pointCount;l++)
			{
				bws.Write((double)lp.points[l].x); 
				bws.Write((double)lp.points[l].y); 
			}
		}
		
		Debug.Log("我现在存储的路径"+Application.dataPath); 
		bws.Close(); 
		fs.Close();
	}

}
