/*
 * Static helpers that turn Jce structures into bytes and back through Wup.Jce output and input
 * streams. Serialization sets UTF-8 as the server encoding before calling WriteTo. Deserialization
 * fills a struct the caller supplies, in place through ReadFrom, and returns a bool. The list
 * readers build and return new lists. No method lets an exception escape: each catches it and
 * returns null or false, and some log it first.
 */
using System;
using System.Collections.Generic;

public class JceUtils
{
    public JceUtils()
	{
	}

    // 序列化jce结构体
    public static byte[] CreateJceReq2Bytes(Wup.Jce.JceStruct jceStruct)
    {
        if (jceStruct == null)
        {
            return null;
        }

        try
        {
            Wup.Jce.JceOutputStream os = new Wup.Jce.JceOutputStream();
            string encodeType = "UTF-8";

            // Set before WriteTo so the encoding is in effect for every string field written.
            os.setServerEncoding(encodeType);
            jceStruct.WriteTo(os);

            return os.toByteArray();
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log(e.Message);
        }

        return null;
    }

    // 反序列化jce结构体
    public static bool CreateResp2JceStruct(Wup.Jce.JceStruct resp, byte[] bytes)
    {
        if (resp == null || bytes == null || bytes.Length == 0)
        {
            UnityEngine.Debug.Log("CreateResp2JceStruct[] return");
            return false;
        }

        try
        {
            Wup.Jce.JceInputStream inputStream = new Wup.Jce.JceInputStream(bytes);
            resp.ReadFrom(inputStream);
            return true;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("CreateResp2JceStruct[] e = " + e.ToString());
            return false;
        }
    }

    /// <summary>
    /// Same as the array overload, but copies the list into an array first. Its log lines say List
    /// so the two overloads can be told apart.
    /// </summary>
    public static bool CreateResp2JceStruct(Wup.Jce.JceStruct resp, List<byte> bytes)
    {
        if (resp == null || bytes == null || bytes.Count == 0)
        {
            UnityEngine.Debug.Log("CreateResp2JceStruct List return");
            return false;
        }

        try
        {
            byte[] temp = bytes.ToArray();
            Wup.Jce.JceInputStream inputStream = new Wup.Jce.JceInputStream(temp);
            resp.ReadFrom(inputStream);
            return true;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("CreateResp2JceStruct List e = " + e.ToString());
            return false;
        }
    }

    /// <summary>
    /// Returns null for null data or on any exception. T needs a public parameterless constructor,
    /// or Activator.CreateInstance throws and the catch turns that into null as well.
    /// </summary>
    public static List<T> Bytes2JceList<T>(byte[] data) where T : Wup.Jce.JceStruct
    {
        if (data == null)
        {
            return null;
        }

        try
        {
            Wup.Jce.JceInputStream inputStream = new Wup.Jce.JceInputStream(data);
            List<T> v = new List<T>();
            // One new T goes into the list before the read, so Read gets a populated List<T>. Tag
            // 0 is read as optional.
            T t = (T)Activator.CreateInstance(typeof(T));
            v.Add(t);

            v = (List<T>)inputStream.Read<List<T>>(v, 0, false);
            return v;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Reads a string list from tag 0 with the required flag set, unlike Bytes2JceList; any
    /// exception, including one from that flag, gives null.
    /// </summary>
    public static List<string> Bytes2StringList(byte[] data)
    {
        if (data == null)
        {
            return null;
        }

        try
        {
            Wup.Jce.JceInputStream inputStream = new Wup.Jce.JceInputStream(data); 
            List<string> v = new List<string>();
            v = (List<string>)inputStream.Read<List<string>>(v, 0, true);
            return v;
        }
        catch (Exception)
        {
            return null;
        }
    }
}
