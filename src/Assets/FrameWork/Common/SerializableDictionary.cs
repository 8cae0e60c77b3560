using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
#if UNITY
using UnityEngine;
#endif
[Serializable]
public class SerializableDictionary<TKey, TValue>:
    Dictionary<TKey, TValue>, IXmlSerializable
{
    public SerializableDictionary()
    {
    }
    //序列化写入xml
    public void WriteXml(System.Xml.XmlWriter write)
    {    //用于序列化他字段的类
        XmlSerializer keySer = new XmlSerializer(typeof(TKey));
        //用于序列化他字段的类
        XmlSerializer valSer = new XmlSerializer(typeof(TValue));
        foreach (KeyValuePair<TKey, TValue> val in this)
        {
            write.WriteStartElement("SerializableDictionary");
            write.WriteStartElement("key");
            keySer.Serialize(write,val.Key);
            write.WriteEndElement();
            write.WriteStartElement("value");
            valSer.Serialize(write, val.Value);
            write.WriteEndElement();
            write.WriteEndElement();
        }
    }
    //反序列化xml
    public void ReadXml(System.Xml.XmlReader reader)
    {
        bool isEmpty = reader.IsEmptyElement;
        reader.Read();
        if (isEmpty) return;
        XmlSerializer keySer = new XmlSerializer(typeof(TKey));
        XmlSerializer valSer = new XmlSerializer(typeof(TValue));
        while (reader.NodeType != XmlNodeType.EndElement)
        {

            reader.ReadStartElement("SerializableDictionary");
            reader.ReadStartElement("key");
            TKey key = (TKey)keySer.Deserialize(reader);
           reader.ReadEndElement();
          reader.ReadStartElement("value");
           TValue val = (TValue)valSer.Deserialize(reader);
           reader.ReadEndElement();
           reader.ReadEndElement();
            this.Add(key, val);
            reader.MoveToContent();
        }
        reader.ReadEndElement();
    }
    public System.Xml.Schema.XmlSchema GetSchema()
    {
        return null;
    }


}
