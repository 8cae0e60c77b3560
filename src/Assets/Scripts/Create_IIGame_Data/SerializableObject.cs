/*
 * Converts objects of this type and its subclasses to BinaryFormatter bytes and back. GetBytes
 * serializes the whole object graph in memory and returns null if serialization throws.
 * GetSerializableObject reads the bytes through a binder that only resolves types on an
 * allow-list, and returns null when the result is not a SerializableObject.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

[System.Serializable]
public class SerializableObject{
	public byte[] GetBytes()
	{
		//创建内存流
		MemoryStream m = new MemoryStream();
		//创建序列化，反序列化对象
		BinaryFormatter f = new BinaryFormatter();
		//序列化
		try
		{
			f.Serialize(m,this);
		}
		catch
		{
			return null;
		}
		//注意返回的对象类型
		
		//序列化后的对象可以拿来发送给服务器也可以保存到本地文件中
		byte[] bytes = m.ToArray();
		//释放内存
		m.Close ();
		
		return bytes;
	}
	
	public static SerializableObject GetSerializableObject(byte[] byteMsg)
	{
		//创建序列化，反序列化对象
		BinaryFormatter f = new BinaryFormatter();
		// The binder checks each type name in the stream before the formatter loads it.
		f.Binder = new AllowedTypesBinder();

		MemoryStream m = new MemoryStream(byteMsg); 

		object obj = f.Deserialize(m);
		
		m.Close();
		return obj as SerializableObject;
	}

	private sealed class AllowedTypesBinder : SerializationBinder
	{
		public override System.Type BindToType(string assemblyName, string typeName)
		{
			System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
			if(type == null || !IsAllowed(type))
				throw new SerializationException("Type not allowed: " + typeName);
			return type;
		}

		/// <summary>
		/// Arrays and generic types are judged by their element and argument types, and delegates
		/// fail. Types from this assembly pass. Core-library types pass only if they are primitive,
		/// enum, string, decimal or DateTime, or are in System.Collections.Generic.
		/// </summary>
		static bool IsAllowed(System.Type type)
		{
			if(type.IsArray)
				return IsAllowed(type.GetElementType());
			if(typeof(System.Delegate).IsAssignableFrom(type))
				return false;
			if(type.IsGenericType)
			{
				foreach(System.Type arg in type.GetGenericArguments())
				{
					if(!IsAllowed(arg))
						return false;
				}
			}
			if(type.Assembly == typeof(SerializableObject).Assembly)
				return true;
			if(type.Assembly != typeof(object).Assembly)
				return false;
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
				|| type == typeof(System.DateTime) || type.Namespace == "System.Collections.Generic";
		}
	}
}
