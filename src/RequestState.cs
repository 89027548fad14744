/*
 * One HTTP request and its answer, as HttpNetClient carries it: the URL is FullUrl when given,
 * else {BaseUrl}/{Controller}/{Action}; the body goes out as PostDataRaw, PostData or PostFile;
 * the answer comes back in ResponseData (text) or ResponseDataRaw (bytes, protobuf for
 * Deserialize), and Code tells how the request ended.
 */
using System;
using System.IO;
using System.Net;
using UnityEngine;

public class RequestState
{
    public delegate void FinishDelegate(RequestState state);

    public enum ErrorCode
    {
        Loading,
        Ok,
        NetErr,
        TimeOut,
        Forbidden,
        NotModified
    }

    public enum EnumResponseType
    {
        String,
        Byte
    }

    /// <summary>An HTTP status that compares both with HttpStatusCode values and with numbers.</summary>
    public struct HttpStatus
    {
        private readonly int code;

        private HttpStatus(int code)
        {
            this.code = code;
        }

        public static implicit operator HttpStatus(HttpStatusCode code)
        {
            return new HttpStatus((int)code);
        }

        public static implicit operator int(HttpStatus status)
        {
            return status.code;
        }

        public static implicit operator HttpStatusCode(HttpStatus status)
        {
            return (HttpStatusCode)status.code;
        }

        public override string ToString()
        {
            return ((HttpStatusCode)code).ToString();
        }
    }

    private static readonly ProtoModelSerializer Serializer = new ProtoModelSerializer();
    private HtmlLocalCache cache;

    public static string BaseUrl { get; set; }
    public static FinishDelegate OnDefaultForbidden { get; set; }

    public string Controller { get; set; }
    public string Action { get; set; }
    public string FullUrl { get; set; }
    public string PostData { get; set; }
    public WWWForm PostDataRaw { get; set; }
    public string PostFile { get; set; }
    public string ReqContentType { get; set; }
    public EnumResponseType ResponseType { get; set; }
    public int TimeOut { get; set; }
    public FinishDelegate OnFinish { get; set; }
    public FinishDelegate OnErr { get; set; }
    public FinishDelegate OnUpdate { get; set; }
    public FinishDelegate OnForbidden { get; set; }

    public ErrorCode Code { get; set; }
    public HttpStatus StatusCode { get; set; }
    public string ResponseData { get; set; }
    public byte[] ResponseDataRaw { get; set; }
    public float DownloadProcess { get; set; }
    public long BodyLength { get; set; }
    public HttpWebRequest Req { get; set; }
    public IAsyncResult Ar { get; set; }
    public HttpWebResponse WebResponse { get; set; }
    public Stream ResponseStream { get; set; }
    public byte[] Buff { get; private set; }
    public int ReadedCount { get; set; }

    public RequestState()
    {
        ReqContentType = "application/json;charset=UTF-8";
        ResponseType = EnumResponseType.String;
        TimeOut = (int)MainScript.NetRequestTimeOut;
        Code = ErrorCode.Loading;
        Buff = new byte[1024];
    }

    public string Url
    {
        get { return FullUrl ?? string.Format("{0}/{1}/{2}", BaseUrl, Controller, Action); }
        set { FullUrl = value; }
    }

    /// <summary>The local cache entry of this request's URL.</summary>
    public HtmlLocalCache Cache
    {
        get { return cache ?? (cache = new HtmlLocalCache(Url)); }
    }

    public bool CheckRawResult()
    {
        return ResponseDataRaw != null && ResponseDataRaw.Length > 0;
    }

    /// <summary>
    /// Decodes the protobuf body through the precompiled serializer, or protobuf-net's runtime
    /// model for a message it does not list; an empty body gives a new, empty T.
    /// </summary>
    public T Deserialize<T>()
    {
        var model = Serializer.IsDefined(typeof(T)) ? (ProtoBuf.Meta.TypeModel)Serializer : ProtoBuf.Meta.RuntimeTypeModel.Default;
        using (var stream = new MemoryStream(ResponseDataRaw ?? new byte[0]))
        {
            return (T)model.Deserialize(stream, null, typeof(T));
        }
    }
}

public class RequestFileState : RequestState
{
    public string FilePath { get; set; }
    public FileStream FileStream { get; set; }
}
