/*
 * Builds the framed byte payload for a request and decodes responses. PackageRequest derives the
 * command id from the request type's name and takes the next id from a locked counter. It wraps
 * both in a ReqHead, serializes the request as the body of a caltetra.Request, then serializes
 * that Request and puts a 5-byte header in front. Decoding either fills a caltetra.Response, or
 * takes the request, builds the matching Rsp type by name and reads into it. Request types are
 * therefore named XxxReq, with Xxx a JceCmd member, and XxxRsp must exist for the by-name decode.
 */
using caltetra;
using System;
using System.Collections.Generic;
using Wup.Jce;

public class ProtocolPackage
{
    public ProtocolPackage()
    {
    }

    /// <summary>
    /// Shared by all callers. Locking on it keeps concurrent packagers from receiving the same
    /// request id.
    /// </summary>
    private static UnityEngine.Object lockObj = new UnityEngine.Object();
    private static int requestId = 0;
    
    /// <summary>
    /// Ids start at 1, because the first call turns 0 into 1 before returning it.
    /// </summary>
    public static int GetRequestId()
    {
        lock (lockObj)
        {
            return ++requestId;
        }
    }

    /// <summary>
    /// Returns null only for a null request. An unmatched command name makes GetCommId throw, and
    /// that exception reaches the caller.
    /// </summary>
    public static byte[] PackageRequest(JceStruct requestJceStruct)
    {
        if (requestJceStruct == null)
        {
            return null;
        }

        caltetra.Request request = new caltetra.Request();
        int commId = GetCommId(requestJceStruct);
        int nId = ProtocolPackage.GetRequestId();
        request.head = CreateReqHead(commId, nId);
        // The request becomes a byte list inside the Request, so it is serialized twice: once
        // here, and again inside the Request in GenerateFinalPostData.
        byte[] bodyData = JceStructToUTF8Byte(requestJceStruct);
        request.body = new List<byte>(bodyData);
        return GenerateFinalPostData(request);
    }

    public static byte[] JceStructToUTF8Byte(JceStruct jceStruct)
    {
        if (jceStruct == null)
        {
            return null;
        }

        JceOutputStream jceOutputStream = new JceOutputStream();

        try
        {
            jceStruct.WriteTo(jceOutputStream);
        }
        catch(Exception e)
        {
            UnityEngine.Debug.Log(e.ToString());
        }
        
        // Also reached after a failed WriteTo, so the result can be a partial encoding rather than
        // null.
        return jceOutputStream.toByteArray();
    }

    /// <summary>
    /// Drops the last three characters of the type name and parses the rest against JceCmd,
    /// ignoring case; for example, DelCommentReq gives DelComment. Enum.Parse throws
    /// ArgumentException when no member matches, and Substring throws for names shorter than three
    /// characters.
    /// </summary>
    public static int GetCommId(JceStruct jce)
    {
        Type t = jce.GetType();
        string name = t.Name;
        name = name.Substring(0, name.Length - "Req".Length);
        caltetra.JceCmd jceCmd = (caltetra.JceCmd)System.Enum.Parse(typeof(caltetra.JceCmd), name, true);
        return (int)jceCmd;
    }
    
    /// <summary>
    /// Trims the name the same way as GetCommId but skips the enum lookup, so CommitVideoLikeReq
    /// gives CommitVideoLike.
    /// </summary>
    public static string GetJceStructType(JceStruct jce)
    {
        Type t = jce.GetType();
        string name = t.Name;
        name = name.Substring(0, name.Length - "Req".Length);
        return name;
    }
    
    private static caltetra.ReqHead CreateReqHead(int nCmdId, int nRequestId)
    {
        caltetra.ReqHead head = new caltetra.ReqHead();
        head.requestId = nRequestId;
        head.cmdId = nCmdId;
        head.net = new caltetra.Net();
        return head;
    }

    /// <summary>
    /// Produces header followed by the serialized Request, in one array sized to hold both.
    /// </summary>
    private static byte[] GenerateFinalPostData(caltetra.Request request)
    {
        if (request == null)
        {
            return null;
        }

        byte[] postBodyData = JceStructToUTF8Byte(request);
        // The length in the header also counts the 5 header bytes. For example, a 200-byte body
        // gives 205, written as 01 00 00 00 CD.
        int nTotalDataLen = postBodyData.Length + 5;
        byte[] protocolVersionHead = GetProtocolVersionHead(nTotalDataLen);
        byte[] finalPostData = new byte[postBodyData.Length + protocolVersionHead.Length];
        protocolVersionHead.CopyTo(finalPostData, 0);
        postBodyData.CopyTo(finalPostData, protocolVersionHead.Length);
        return finalPostData;
    }

    /// <summary>
    /// Byte 0 is the protocol version, always 1. Bytes 1 to 4 hold the length, most significant
    /// byte first.
    /// </summary>
    private static byte[] GetProtocolVersionHead(int length)
    {
        byte[] bytes = new byte[5];
        bytes[0] = 1;// 协议version;
        bytes[1] = ((byte)(0xFF & (length >> 24)));  // 大字节序
        bytes[2] = ((byte)(0xFF & (length >> 16)));  // 大字节序
        bytes[3] = ((byte)(0xFF & (length >> 8)));   // 大字节序
        bytes[4] = ((byte)(0xFF & (length)));        // 大字节序

        return bytes;
    }

    /// <summary>
    /// jce response
    /// </summary>
    /// <param name="responseBuffer">byte jce response 数组</param>
    /// <returns>jce response</returns>
    public static caltetra.Response UnpackageResponse(byte[] responseBuffer)
    {
        // Buffers shorter than 4 bytes are rejected before any parsing.
        if (responseBuffer == null || responseBuffer.Length < 4)
        {
            return null;
        }
        
        caltetra.Response response = new caltetra.Response();
        try
        {
            JceInputStream jceInputStream = new JceInputStream(responseBuffer);
            response.ReadFrom(jceInputStream);
        }
        catch (Exception)
        {
            // The error is swallowed without logging. The one-argument UnpackageJceResponse below
            // is identical except that it logs.
            return null;
        }

        return response;
    }

    /// <summary>
    /// jce response
    /// </summary>
    /// <param name="responseBuffer">byte jce response 数组</param>
    /// <returns>jce response</returns>
    public static caltetra.Response UnpackageJceResponse(byte[] responseBuffer)
    {
        if (responseBuffer == null || responseBuffer.Length < 4)
        {
            return null;
        }
        
        caltetra.Response response = new caltetra.Response();
        try
        {
            JceInputStream jceInputStream = new JceInputStream(responseBuffer);
            response.ReadFrom(jceInputStream);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log(e.ToString());
            return null;
        }

        return response;
    }

    /// <summary>
    /// jce response
    /// </summary>
    /// <param name="responseBuffer">byte jce response 数组</param>
    /// <returns>jce response</returns>
    public static JceStruct UnpackageJceResponse(JceStruct request, byte[] responseBuffer)
    {
        if (request == null || responseBuffer == null)
        {
            return null;
        }

        // The response type comes from the request's type, not from the buffer, so the request
        // passed in must be the one this buffer answers.
        JceStruct response = createFromRequest(request);
        if (response == null)
        {
            return null;
        }

        try
        {
            JceInputStream jceInputStream = new JceInputStream(responseBuffer);
            // Unlike the two caltetra.Response readers above, this one sets UTF-8 explicitly for
            // strings.
            jceInputStream.setServerEncoding("utf-8");

            response.ReadFrom(jceInputStream);
            return response;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Type.GetType with a name that has no assembly qualifier searches only the calling assembly
    /// and mscorlib. The Rsp class therefore has to be found there.
    /// </summary>
    private static JceStruct createFromRequest(JceStruct requestStruct)
    {
        if (requestStruct == null)
        {
            return null;
        }

        String fullClassName = requestStruct.GetType().FullName;
        // Swaps the trailing "Req" for "Rsp" on the full type name. For example,
        // caltetra.DelCommentReq becomes caltetra.DelCommentRsp.
        String respClassName = fullClassName.Substring(0, fullClassName.Length - "Req".Length) + "Rsp";

        Type respType = Type.GetType(respClassName);
        UnityEngine.Debug.Log(respClassName + " " + respType);
        return (JceStruct)Activator.CreateInstance(respType);
    }

    /// <summary>
    /// Fills rsp in place from body, using UTF-8. Errors are only logged and not returned, and rsp
    /// keeps any fields read before the failure.
    /// </summary>
    public static void UnpacketDataBody(JceStruct rsp, byte[] body)
    {
        try
        {
            JceInputStream jceInputStream = new JceInputStream(body);
            jceInputStream.setServerEncoding("utf-8");

            rsp.ReadFrom(jceInputStream);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log(e.ToString());
        }
    }
}
