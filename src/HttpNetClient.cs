/*
 * Sends HTTP GET, HEAD and POST requests, uploads a file as multipart form data and streams a
 * response to disk, reporting each outcome through the fields and callbacks of a caller-supplied
 * RequestState. Two engines are used: the UnityWebRequest and HTTP-library Request coroutines
 * finish on the main thread, while the HttpWebRequest paths chain async callbacks (request stream,
 * then HttpCallBack or HttpDownloadFileCallBack, then repeated 1024-byte reads) that run off the
 * main thread and only write the state's Code and data. For the HttpWebRequest paths, a coroutine
 * polls Code once per frame and invokes OnFinish, OnForbidden, OnErr or OnUpdate on the main
 * thread, and some of them also start a thread-pool wait that can mark the request as timed out.
 * Cookies returned in Set-Cookie headers are kept in the instance's CookieContainer and
 * AuthString, so later requests through the same instance send them back.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using HTTP;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using JsonFx.Json;
using UnityEngine;
using UnityEngine.Networking;

public class HttpNetClient : MonoBehaviour
{
    /// <summary>
    /// Shared by every HttpWebRequest built here and updated from Set-Cookie headers in
    /// HttpGetInternal and HttpPostInternal, so cookies carry across both request engines.
    /// </summary>
    private readonly CookieContainer cookieContainer = new CookieContainer();
    /// <summary>
    /// Raw Set-Cookie header value from the last successful UnityWebRequest GET or POST; when
    /// non-empty it is sent back in a "CookieUnity" request header.
    /// </summary>
    private string AuthString = string.Empty;

    /// <summary>
    /// Also used as the lock object in HttpCallBack and HttpDownloadFileCallBack, so it must be set
    /// through Instance before any HttpWebRequest response arrives.
    /// </summary>
    private static HttpNetClient _instance;

    public static string SavePath = Application.persistentDataPath;

    /// <summary>
    /// Lazily creates the single client on a new GameObject the first time it is read;
    /// DontDestroyOnLoad keeps it, and any coroutines it runs, alive across scene loads.
    /// </summary>
    public static HttpNetClient Instance
    {
        get
        {
            if (_instance != null)
                return _instance;
            var obj = new GameObject("httpClient");
            _instance = obj.AddComponent<HttpNetClient>();
            DontDestroyOnLoad(obj);
            return _instance;
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Starts an async GET whose body HttpDownloadFileCallBack and DownloadFileReadCallBack write
    /// to rs.FilePath, then polls rs.Code each frame until a callback moves it off Loading. Ok and
    /// NotModified both end in OnFinish, Forbidden and any other non-Loading code end in OnErr, and
    /// while still Loading OnUpdate is called each frame so the caller can show ReadedCount against
    /// BodyLength. There is no time limit here: the loop runs until a callback changes Code.
    /// </summary>
    public IEnumerator DownloadStreamFile(RequestFileState rs)
    {
        rs.Req = (HttpWebRequest) WebRequest.Create(rs.Url);
        rs.Req.Method = "GET";
        rs.Req.CookieContainer = cookieContainer;
        // Sends the device's unique identifier in an "x-device" header, as the other request paths
        // in this class do.
        rs.Req.Headers.Add("x-device", SystemInfo.deviceUniqueIdentifier);
        rs.Ar = rs.Req.BeginGetResponse(HttpDownloadFileCallBack, rs);

        // rs.Code is written by thread-pool callbacks and read here on the main thread; this loop
        // is the only place the callbacks' result is turned into caller notifications.
        while (true)
        {
            if (rs.Code == RequestState.ErrorCode.Ok)
            {
                if (rs.OnFinish != null)
                {
                    rs.OnFinish(rs);
                }
                break;
            }

            if (rs.Code == RequestState.ErrorCode.Forbidden)
            {
                if (rs.OnErr != null)
                {
                    rs.OnErr(rs);
                }
                break;
            }

            if (rs.Code == RequestState.ErrorCode.NotModified)
            {
                if (rs.OnFinish != null)
                {
                    rs.OnFinish(rs);
                }

                break;
            }

            // Any code other than the three handled above and Loading (for example NetErr) is
            // reported as an error.
            if (rs.Code != RequestState.ErrorCode.Loading)
            {
                if (rs.OnErr != null)
                {
                    rs.OnErr(rs);
                }

                break;
            }

            if (rs.OnUpdate != null)
            {
                rs.OnUpdate(rs);
            }

            // Yields once per frame so the callbacks can progress without blocking the main
            // thread.
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Runs on a thread-pool thread when response headers arrive; it classifies the status and,
    /// unless it stops early, starts the chunked read loop in DownloadFileReadCallBack.
    /// </summary>
    public void HttpDownloadFileCallBack(IAsyncResult asyncResult)
    {
        var rs = asyncResult.AsyncState as RequestFileState;
        if (rs == null)
        {
            return;
        }

        // Serializes response handling with HttpCallBack across all concurrent requests; lock
        // throws if _instance is null, so Instance must have been read first.
        lock (_instance)
        {
            var req = rs.Req;
            if (req == null)
            {
                return;
            }

            try
            {
                rs.WebResponse = (HttpWebResponse) req.EndGetResponse(asyncResult);
            }
            catch (WebException e)
            {
                if (e.Status == WebExceptionStatus.ConnectFailure)
                {
                    rs.Code = RequestState.ErrorCode.NetErr;
                    Debug.LogWarningFormat("ConnectFailure");
                    return;
                }

                // With no response object (for example a DNS or time-out failure) there is no
                // status to inspect, so the request is marked NetErr.
                if (e.Response == null)
                {
                    rs.Code = RequestState.ErrorCode.NetErr;
                    return;
                }

                // HTTP error statuses arrive as a WebException; its response is kept so the switch
                // below can still classify the status code.
                rs.WebResponse = (HttpWebResponse) e.Response;
                Debug.Log(string.Format("url : {0} ,s : {1}", rs.Url, rs.WebResponse.StatusCode));
            }
            catch (Exception exception)
            {
                rs.Code = RequestState.ErrorCode.NetErr;
                return;
            }

            rs.StatusCode = rs.WebResponse.StatusCode;
            // Only NoContent (Ok), NotModified and Forbidden stop here; every other status,
            // including 404 or 500, falls through and its body is still downloaded, and
            // DownloadFileReadCallBack marks the request NetErr at the end because the status is
            // not OK.
            switch (rs.WebResponse.StatusCode)
            {
                case HttpStatusCode.Continue:
                    break;
                case HttpStatusCode.SwitchingProtocols:
                    break;
                case HttpStatusCode.OK:
                    break;
                case HttpStatusCode.Created:
                    break;
                case HttpStatusCode.Accepted:
                    break;
                case HttpStatusCode.NonAuthoritativeInformation:
                    break;
                case HttpStatusCode.NoContent:
                    rs.Code = RequestState.ErrorCode.Ok;
                    return;
                case HttpStatusCode.ResetContent:
                    break;
                case HttpStatusCode.PartialContent:
                    break;
                case HttpStatusCode.MultipleChoices:
                    break;
                case HttpStatusCode.Moved:
                    break;
                case HttpStatusCode.Redirect:
                    break;
                case HttpStatusCode.RedirectMethod:
                    break;
                case HttpStatusCode.NotModified:
                    rs.Code = RequestState.ErrorCode.NotModified;
                    return;
                case HttpStatusCode.UseProxy:
                    break;
                case HttpStatusCode.Unused:
                    break;
                case HttpStatusCode.RedirectKeepVerb:
                    break;
                case HttpStatusCode.BadRequest:
                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.PaymentRequired:
                    break;
                case HttpStatusCode.Forbidden:
                    rs.Code = RequestState.ErrorCode.Forbidden;
                    return;
                case HttpStatusCode.NotFound:
                case HttpStatusCode.MethodNotAllowed:
                case HttpStatusCode.NotAcceptable:
                case HttpStatusCode.ProxyAuthenticationRequired:
                case HttpStatusCode.RequestTimeout:
                case HttpStatusCode.Conflict:
                case HttpStatusCode.Gone:
                case HttpStatusCode.LengthRequired:
                case HttpStatusCode.PreconditionFailed:
                case HttpStatusCode.RequestEntityTooLarge:
                case HttpStatusCode.RequestUriTooLong:
                case HttpStatusCode.UnsupportedMediaType:
                case HttpStatusCode.RequestedRangeNotSatisfiable:
                case HttpStatusCode.ExpectationFailed:
                case HttpStatusCode.InternalServerError:
                case HttpStatusCode.NotImplemented:
                case HttpStatusCode.BadGateway:
                case HttpStatusCode.ServiceUnavailable:
                case HttpStatusCode.GatewayTimeout:
                case HttpStatusCode.HttpVersionNotSupported:
                    break;
            }

            // A null stream means there is no body to read, so the request ends as NetErr.
            rs.ResponseStream = rs.WebResponse.GetResponseStream();
            if (rs.ResponseStream == null)
            {
                rs.Code = RequestState.ErrorCode.NetErr;
                return;
            }

            // ContentLength is -1 when the server sends no Content-Length header, so callers
            // should not treat BodyLength as a size in that case.
            rs.BodyLength = rs.WebResponse.ContentLength;
            // Reads at most 1024 bytes per call into rs.Buff, so Buff must hold at least 1024
            // bytes; DownloadFileReadCallBack issues the next read.
            rs.ResponseStream.BeginRead(rs.Buff, 0, 1024,
                DownloadFileReadCallBack, rs);
        }
    }

    /// <summary>
    /// Handles one completed read of the download: writes the chunk to the file and issues the next
    /// read, or, when EndRead returns 0 (end of body), closes the response and sets the final Code.
    /// </summary>
    private void DownloadFileReadCallBack(IAsyncResult asyncResult)
    {
        var rs = asyncResult.AsyncState as RequestFileState;
        if (rs == null)
        {
            return;
        }

        // Returns without touching Code when the request has been cleared, so the polling
        // coroutine keeps waiting.
        if (rs.Req == null)
        {
            return;
        }

        var inStream = rs.ResponseStream;
        var count = 0;

        try
        {
            count = inStream.EndRead(asyncResult);
            if (count > 0)
            {
                // The file is only created once the first non-empty chunk arrives, so an empty
                // body leaves no file; FileMode.Create truncates any existing file at that path.
                if (rs.FileStream == null)
                {
                    rs.FileStream = new FileStream(rs.FilePath, FileMode.Create);
                }

                rs.FileStream.Write(rs.Buff, 0, count);
                // Flushing after every chunk keeps the file on disk in step with ReadedCount at
                // the cost of one write per 1024 bytes.
                rs.FileStream.Flush();
            }
        }
        catch (Exception e)
        {
            rs.Code = RequestState.ErrorCode.NetErr;
            if (rs.FileStream != null)
            {
                rs.FileStream.Close();
            }

            return;
        }

        // Example: a 2500-byte body arrives as reads of 1024, 1024 and 452 bytes, then a read of
        // 0; ReadedCount ends at 2500 and only then is Code set.
        if (count > 0)
        {
            rs.ReadedCount += count;
            rs.ResponseStream.BeginRead(rs.Buff, 0, 1024,
                DownloadFileReadCallBack, rs);
        }
        else
        {
            // The status was already stored by HttpDownloadFileCallBack; it is read again before
            // the response is closed so the outcome check below uses it.
            rs.StatusCode = rs.WebResponse.StatusCode;
            rs.WebResponse.Close();
            // A non-OK status (for example a 404 whose error page was written to the file) ends as
            // NetErr rather than Ok.
            if (rs.StatusCode != HttpStatusCode.OK)
            {
                rs.Code = RequestState.ErrorCode.NetErr;
                return;
            }
            else
            {
                if (rs.FileStream != null)
                {
                    rs.FileStream.Close();
                }
            }

            rs.Code = RequestState.ErrorCode.Ok;
        }
    }

    /// <summary>
    /// Starts HttpHeadInternal as a coroutine on this component; results arrive only through
    /// reqData's callbacks.
    /// </summary>
    public void HttpHead(RequestState reqData)
    {
        StartCoroutine(HttpHeadInternal(reqData));
    }

    /// <summary>
    /// Sends the request through HttpWebRequest with HttpCallBack, so the response body, if any, is
    /// read just as for a GET; a thread-pool wait and a frame-time loop both bound how long the
    /// caller waits.
    /// </summary>
    public IEnumerator HttpHeadInternal(RequestState reqData)
    {
        reqData.Req = (HttpWebRequest) WebRequest.Create(reqData.Url);
        reqData.Req.Method = "Head";
        reqData.Ar = reqData.Req.BeginGetResponse(HttpCallBack, reqData);

        // Blocks a thread-pool thread on the async handle for TimeOut seconds (TimeOut 10 gives a
        // 10000 ms wait); if the response has not arrived by then, Code becomes TimeOut and the
        // polling loop below reports OnErr.
        ThreadPool.QueueUserWorkItem(state =>
        {
            var result = reqData.Ar.AsyncWaitHandle.WaitOne(reqData.TimeOut * 1000);
            if (!result)
            {
                Debug.LogWarningFormat("time out {0}  {1} ", reqData.Url, reqData.TimeOut);
                reqData.Code = RequestState.ErrorCode.TimeOut;
                reqData.ResponseData = "time out";
            }
        });

        var delay = 0f;
        // delay sums Time.deltaTime, so this limit counts game time in seconds; it ends the wait
        // even if the thread-pool wait did not fire.
        while (delay < reqData.TimeOut)
        {
            if (reqData.Code == RequestState.ErrorCode.Ok)
            {
                if (reqData.OnFinish != null)
                {
                    reqData.OnFinish(reqData);
                }

                yield break;
            }

            if (reqData.Code == RequestState.ErrorCode.Forbidden)
            {
                if (reqData.OnForbidden != null)
                {
                    reqData.OnForbidden(reqData);
                }
                else if (RequestState.OnDefaultForbidden != null)
                {
                    RequestState.OnDefaultForbidden(reqData);
                }

                yield break;
            }

            // NotModified is answered from reqData.Cache, so Cache must be loaded before a
            // conditional request can yield this code.
            if (reqData.Code == RequestState.ErrorCode.NotModified)
            {
                reqData.ResponseDataRaw = reqData.Cache.Data;
                reqData.ResponseData = Encoding.UTF8.GetString(reqData.Cache.Data);
                if (reqData.OnFinish != null)
                {
                    reqData.OnFinish(reqData);
                }

                yield break;
            }

            // Any code that is neither Loading nor handled above, including TimeOut set by the
            // thread-pool wait and NetErr from the callbacks, goes to OnErr.
            if (reqData.Code != RequestState.ErrorCode.Loading)
            {
                if (reqData.OnErr != null)
                {
                    reqData.OnErr(reqData);
                }

                yield break;
            }

            if (reqData.OnUpdate != null)
            {
                reqData.OnUpdate(reqData);
            }

            delay += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        // Reached only when TimeOut seconds of frame time pass while Code stays Loading.
        reqData.Code = RequestState.ErrorCode.TimeOut;
        if (reqData.OnErr != null)
        {
            reqData.OnErr(reqData);
        }

        Debug.LogWarning("http time out : " + reqData.Url);
    }

    /// <summary>
    /// Issues a HEAD through the HTTP library's Request coroutine and reports only the body length;
    /// any exception from Send goes to OnErr without setting Code.
    /// </summary>
    public IEnumerator HttpHeadUni(RequestState reqData)
    {
        var r = new Request("HEAD", reqData.Url);
        r.acceptGzip = true;
        r.enableCookies = true;
        r.timeout = reqData.TimeOut;
        yield return r.Send();
        if (r.exception != null)
        {
            if (reqData.OnErr != null)
            {
                reqData.OnErr(reqData);
            }
            yield break;
        }
        // A missing Content-Length header yields "-1", so BodyLength is -1 when the size is
        // unknown.
        reqData.BodyLength = Int64.Parse(r.response.headers.Get("Content-Length") ?? "-1");
        if (reqData.OnFinish != null)
        {
            reqData.OnFinish(reqData);
        }
    }

    /// <summary>
    /// Starts the UnityWebRequest-based GET; checkCache is passed through to HttpGetInternal.
    /// </summary>
    public void HttpGet(RequestState reqData, bool checkCache = true)
    {
        StartCoroutine(HttpGetInternal(reqData, checkCache));
    }

    /// <summary>
    /// GET through the HTTP library's Request; on success both the raw bytes and the text are
    /// stored before OnFinish, and on an exception only OnErr is called, with Code left unchanged.
    /// </summary>
    public IEnumerator HttpGetUni(RequestState reqData, bool checkCache = true)
    {
        if (Application.isEditor)
        {
            Debug.Log(string.Format("http get : {0}", reqData.Url));
        }

        var r = new Request("GET", reqData.Url);
        r.acceptGzip = true;
        r.enableCookies = true;
        r.timeout = reqData.TimeOut;
        // checkCache is handed to the library's own cache flag here, unlike the RequestState.Cache
        // used by HttpGetInternalNetFramework.
        r.useCache = checkCache;
        // Chinese system languages get "zh-cn", every other language "en-us"; the same choice is
        // repeated in each request path.
        r.headers.Add("Accept-Language", (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified) ? "zh-cn" : "en-us");
        yield return r.Send();

        if (r.exception == null)
        {
            reqData.ResponseDataRaw = r.response.Bytes;
            reqData.ResponseData = r.response.Text;
            if (reqData.OnFinish != null)
            {
                reqData.OnFinish(reqData);
            }
        }
        else
        {
            if (reqData.OnErr != null)
            {
                reqData.OnErr(reqData);
            }

            Debug.Log(r.exception);
        }
    }

    /// <summary>
    /// POSTs reqData.PostData as a UTF-8 JSON body through the HTTP library's Request and copies
    /// selected cookies from the response into the library's shared cookie store.
    /// </summary>
    public IEnumerator HttpPostUni(RequestState reqData)
    {
        if (Application.isEditor)
        {
            Debug.Log(string.Format("http get : {0}", reqData.Url));
        }

        var r = new Request("POST", reqData.Url);
        r.Text = reqData.PostData;
        r.acceptGzip = true;
        r.enableCookies = true;
        r.timeout = reqData.TimeOut;
        r.headers.Add("Content-Type", "application/json;charset=UTF-8");
        r.headers.Add("Accept-Language", (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified) ? "zh-cn" : "en-us");
        yield return r.Send();

        if (r.exception == null)
        {
            // Only the first Set-Cookie value returned by Get is inspected.
            if (r.response.headers.Contains("Set-Cookie"))
            {
                var cookie = r.response.headers.Get("Set-Cookie");
                // Example: "x=1; .aspxa=abc; path=/" splits into three segments, and only "
                // .aspxa=abc" would be tested, but StartsWith fails on its leading space, so only
                // a segment that begins exactly with ".aspx" (in any case), usually the first, is
                // taken.
                var tmp = cookie.Split(';');
                foreach (var s in tmp)
                {
                    if (s.StartsWith(".aspx", StringComparison.CurrentCultureIgnoreCase))
                    {
                        var auth = s.Split('=');
                        // The segment "name=value" is split on '=' into cookie name and value and
                        // stored for path "/" on the request's host, so later Requests to that
                        // host send it.
                        Request.cookies.Add(new Cookie(auth[0], auth[1], "/",r.uri.Host));
                    }
                }
            }
            Debug.Log(r.response.status);
            reqData.ResponseDataRaw = r.response.Bytes;
            reqData.ResponseData = r.response.Text;
            if (reqData.OnFinish != null)
            {
                reqData.OnFinish(reqData);
            }
        }
        else
        {
            Debug.Log(r.exception);
            if (reqData.OnErr != null)
            {
                reqData.OnErr(reqData);
            }
        }
    }

    /// <summary>
    /// Copies UnityWebRequest progress into reqData.DownloadProcess and calls OnUpdate once per
    /// fixed update until the request is done; it runs beside HttpGetInternal, which starts it.
    /// </summary>
    public IEnumerator UpdateReq(UnityWebRequest req, RequestState reqData)
    {
        while (!req.isDone)
        {
            reqData.DownloadProcess = req.downloadProgress;
            if (reqData.OnUpdate != null)
            {
                reqData.OnUpdate(reqData);
            }

            yield return new WaitForFixedUpdate();
        }
    }
    /// <summary>
    /// GET through UnityWebRequest with a buffered body; results are stored on reqData and OnFinish
    /// or OnErr is called once, directly from this coroutine rather than through polling of Code.
    /// </summary>
    public IEnumerator HttpGetInternal(RequestState reqData, bool checkCache = true)
    {
        Debug.LogFormat("HttpGetInternal : {0}", reqData.Url);
        UnityWebRequest req = new UnityWebRequest(reqData.Url);
        req.downloadHandler = new DownloadHandlerBuffer();
        req.method = UnityWebRequest.kHttpVerbGET;
        // Sends the cookie string captured from an earlier response under the "CookieUnity" header
        // name.
        if (!String.IsNullOrEmpty(AuthString))
        {
            req.SetRequestHeader("CookieUnity", AuthString);
        }
        
        if (Application.isEditor)
        {
            Debug.Log(string.Format("http get : {0}", reqData.Url));
        }

        req.SetRequestHeader("Content-Type", reqData.ReqContentType);
        req.SetRequestHeader("Accept-Language", (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            ? "zh-cn"
            : "en-us");
        req.SetRequestHeader("x-device", SystemInfo.deviceUniqueIdentifier);
        req.SetRequestHeader("x-platform", Application.platform.ToString());
        // Started before Send so progress updates run while this coroutine is suspended on the
        // request.
        StartCoroutine(UpdateReq(req, reqData));
        yield return req.Send();
        // responseCode is a long and is cast directly, so a code of 0 (no response) becomes a
        // StatusCode value of 0.
        reqData.StatusCode = (HttpStatusCode)req.responseCode;
        // Only isError is checked here, whereas HttpPostInternal also treats response codes of 400
        // and above as errors.
        if (req.isError)
        {
            Debug.LogFormat("http err :{0}",req.error);
            reqData.ResponseData = req.error;
            if (reqData.OnErr != null)
            {
                reqData.OnErr(reqData);
            }
        }
        else
        {
            try
            {
                // A Set-Cookie header replaces AuthString and is also stored in cookieContainer,
                // so both the UnityWebRequest and HttpWebRequest paths send it afterwards.
                var cookie = req.GetResponseHeader("Set-Cookie");
                if (cookie != null)
                {
                    AuthString = cookie;
                    cookieContainer.SetCookies(new Uri(reqData.Url), cookie);
                }

                // ResponseDataRaw always gets the body; a "protobuf" encoding or a non-String
                // ResponseType leaves ResponseData unset, and only the String type decodes it as
                // UTF-8.
                string contentEncoding = req.GetResponseHeader("Content-Encoding");
                reqData.ResponseDataRaw = req.downloadHandler.data;
                if (contentEncoding == "protobuf")
                {
                    reqData.ResponseDataRaw = req.downloadHandler.data;
                }
                else if (reqData.ResponseType == RequestState.EnumResponseType.String)
                {
                    reqData.ResponseData = Encoding.UTF8.GetString(reqData.ResponseDataRaw);
                }
                else
                {
                    reqData.ResponseDataRaw = req.downloadHandler.data;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }

            // Code becomes Ok even when the try block above threw, since the exception is only
            // logged.
            reqData.Code = RequestState.ErrorCode.Ok;
            if (reqData.OnFinish != null)
            {
                reqData.OnFinish(reqData);
            }
        }

        yield break;
    }

    /// <summary>
    /// GET through HttpWebRequest backed by reqData.Cache: a fresh cached entry is returned without
    /// any request, a stale one triggers a conditional request, and a full response is written back
    /// into the cache.
    /// </summary>
    public IEnumerator HttpGetInternalNetFramework(RequestState reqData, bool checkCache = true)
    {
        UnityWebRequest req = new UnityWebRequest();

        // A cache hit that does not need revalidation reports Ok and the cached bytes, decoded as
        // UTF-8, without touching the network.
        if (checkCache && reqData.Cache.IsLoaded)
        {
            if (!reqData.Cache.NeedRevalidate())
            {
                reqData.Code = RequestState.ErrorCode.Ok;
                reqData.ResponseDataRaw = reqData.Cache.Data;
                reqData.ResponseData = Encoding.UTF8.GetString(reqData.Cache.Data);
                if (reqData.OnFinish != null)
                {
                    reqData.OnFinish(reqData);
                }

                yield break;
            }
        }

        if (Application.isEditor)
        {
            Debug.Log(string.Format("http get : {0}", reqData.Url));
        }

        reqData.Req = (HttpWebRequest)WebRequest.Create(reqData.Url);
        // Both limits are 3000 ms, independent of reqData.TimeOut, which governs the thread-pool
        // wait and the polling loop below.
        reqData.Req.Timeout = 3000;
        reqData.Req.ReadWriteTimeout = 3000;
        reqData.Req.Method = "GET";
        reqData.Req.CookieContainer = cookieContainer;
        reqData.Req.Headers.Add("Accept-Language",
            (Application.systemLanguage == SystemLanguage.Chinese ||
             Application.systemLanguage == SystemLanguage.ChineseSimplified)
                ? "zh-cn"
                : "en-us");
        reqData.Req.Headers.Add("x-device", SystemInfo.deviceUniqueIdentifier);
        // Sends If-Modified-Since from the cached entry so the server can answer 304; HttpCallBack
        // turns that into NotModified, which the loop serves from the cache.
        if (checkCache && reqData.Cache.IsLoaded)
        {
            reqData.Req.IfModifiedSince = reqData.Cache.LastModified;
        }

        // HttpCallBack reads the response and ReadCallBack fills ResponseDataRaw and sets Code,
        // which the loop below watches.
        reqData.Ar = reqData.Req.BeginGetResponse(HttpCallBack, reqData);

        // Marks the request TimeOut if no response arrives within TimeOut seconds; ReadCallBack
        // may still set Code later, but the polling loop below stops at the first non-Loading code
        // it sees.
        ThreadPool.QueueUserWorkItem(state =>
        {
            var result = reqData.Ar.AsyncWaitHandle.WaitOne(reqData.TimeOut * 1000);
            if (!result)
            {
                Debug.LogWarningFormat("time out {0}  {1} ", reqData.Url, reqData.TimeOut);
                reqData.Code = RequestState.ErrorCode.TimeOut;
                reqData.ResponseData = "time out";
            }
        });

        var delay = 0f;
        while (delay < reqData.TimeOut)
        {
            if (reqData.Code == RequestState.ErrorCode.Ok)
            {
                // Caches the fresh response: its headers go into the cache properties and the raw
                // body becomes the cached data before Save.
                if (checkCache)
                {
                    reqData.Cache.SetCacheProperty(reqData.WebResponse);
                    reqData.Cache.Data = reqData.ResponseDataRaw;
                    reqData.Cache.Save();
                }

                if (reqData.OnFinish != null)
                {
                    reqData.OnFinish(reqData);
                }

                yield break;
            }

            if (reqData.Code == RequestState.ErrorCode.Forbidden)
            {
                if (reqData.OnForbidden != null)
                {
                    reqData.OnForbidden(reqData);
                }
                else if (RequestState.OnDefaultForbidden != null)
                {
                    RequestState.OnDefaultForbidden(reqData);
                }

                yield break;
            }

            // A 304 reply yields the previously cached bytes, so callers see the same
            // ResponseDataRaw and ResponseData as a full response would have given.
            if (reqData.Code == RequestState.ErrorCode.NotModified)
            {
                reqData.ResponseDataRaw = reqData.Cache.Data;
                reqData.ResponseData = Encoding.UTF8.GetString(reqData.Cache.Data);
                if (reqData.OnFinish != null)
                {
                    reqData.OnFinish(reqData);
                }

                yield break;
            }

            if (reqData.Code != RequestState.ErrorCode.Loading)
            {
                if (reqData.OnErr != null)
                {
                    reqData.OnErr(reqData);
                }

                yield break;
            }

            if (reqData.OnUpdate != null)
            {
                reqData.OnUpdate(reqData);
            }

            delay += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        // Reached when TimeOut seconds of frame time pass with Code still Loading.
        reqData.Code = RequestState.ErrorCode.TimeOut;
        if (reqData.OnErr != null)
        {
            reqData.OnErr(reqData);
        }

        Debug.LogWarning("http time out : " + reqData.Url);
    }

    /// <summary>
    /// Starts the multipart upload of reqData.PostFile as a coroutine on this component.
    /// </summary>
    public void HttpPostFile(RequestState reqData)
    {
        StartCoroutine(HttpPostFileInternal(reqData));
    }

    /// <summary>
    /// Uploads reqData.PostFile as one multipart/form-data part: HttpPostFileGetReqStream writes
    /// the body, HttpCallBack and ReadCallBack read the response, and this loop reports the
    /// outcome.
    /// </summary>
    public IEnumerator HttpPostFileInternal(RequestState reqData)
    {
        reqData.Req = (HttpWebRequest) WebRequest.Create(reqData.Url);
        reqData.Req.Method = "POST";
        // The boundary is the current tick count in hex, so it is the last parameter of the
        // content type and HttpPostFileGetReqStream recovers it from after the last '='.
        reqData.Req.ContentType = "multipart/form-data;charset=utf-8;boundary=" + DateTime.Now.Ticks.ToString("X");
        reqData.Req.CookieContainer = cookieContainer;
        reqData.Req.Headers.Add("x-device", SystemInfo.deviceUniqueIdentifier);
        // The body is written in HttpPostFileGetReqStream once the request stream is available.
        reqData.Ar = reqData.Req.BeginGetRequestStream(HttpPostFileGetReqStream, reqData);

        var delay = 0f;
        // This wait limit is TimeOut * 100 seconds of frame time, so a TimeOut of 10 allows 1000
        // seconds before TimeOut is reported; there is no thread-pool wait on this path.
        while (delay < reqData.TimeOut * 100)
        {
            if (reqData.Code == RequestState.ErrorCode.Ok)
            {
                if (reqData.OnFinish != null)
                {
                    reqData.OnFinish(reqData);
                }

                yield break;
            }

            if (reqData.Code == RequestState.ErrorCode.Forbidden)
            {
                if (reqData.OnForbidden != null)
                {
                    reqData.OnForbidden(reqData);
                }
                else if (RequestState.OnDefaultForbidden != null)
                {
                    RequestState.OnDefaultForbidden(reqData);
                }

                yield break;
            }

            if (reqData.Code != RequestState.ErrorCode.Loading)
            {
                if (reqData.OnErr != null)
                {
                    reqData.OnErr(reqData);
                }

                yield break;
            }

            delay += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        reqData.Code = RequestState.ErrorCode.TimeOut;
        if (reqData.OnErr != null)
        {
            reqData.OnErr(reqData);
        }

        Debug.LogWarning("http time out : " + reqData.Url);
    }

    /// <summary>
    /// Runs when the upload stream is ready: writes the opening boundary, the part header, the
    /// whole file and the closing boundary, then requests the response through HttpCallBack. Any
    /// exception, including a missing file, sets NetErr with the exception text as ResponseData.
    /// </summary>
    private void HttpPostFileGetReqStream(IAsyncResult ar)
    {
        var reqData = ar.AsyncState as RequestState;
        if (reqData == null)
        {
            return;
        }

        try
        {
            var stream = reqData.Req.EndGetRequestStream(ar);

            // Example: a content type ending in "boundary=8D5A1B2C3D4E5F6" yields
            // "8D5A1B2C3D4E5F6" as the boundary.
            var boundary =
                reqData.Req.ContentType
                    .Substring(reqData.Req.ContentType.LastIndexOf('=') + 1);

            // The opening delimiter is "\r\n--boundary\r\n", and the closing one adds "--" after
            // the boundary to end the multipart body.
            var beginbodyData =
                Encoding.UTF8.GetBytes(
                    "\r\n--" +
                    boundary +
                    "\r\n");
            var endbodyData =
                Encoding.UTF8.GetBytes(
                    "\r\n--" + boundary +
                    "--\r\n");

            // Only the file name, without directory, is sent in the part's filename, and the form
            // field name is always "file".
            var filename = Path.GetFileName(reqData.PostFile);
            var format =
                new
                    StringBuilder(
                        string.Format(
                            "Content-Disposition:form-data;name=\"file\";filename=\"{0}\"\r\nContent-Type:application/octet-stream\r\n\r\n",
                            filename));

            var fileHead =
                Encoding.UTF8.GetBytes(format.ToString());
            // The whole file is read into memory before writing, so memory use grows with the file
            // size.
            var fileData = File.ReadAllBytes(reqData.PostFile);

            // The order is fixed: opening boundary, part header, file bytes, closing boundary; the
            // stream must be closed before BeginGetResponse so the request body is complete.
            stream.Write(beginbodyData, 0, beginbodyData.Length);
            stream.Write(fileHead, 0, fileHead.Length);
            stream.Write(fileData, 0, fileData.Length);
            stream.Write(endbodyData, 0, endbodyData.Length);

            stream.Close();

            reqData.Req.BeginGetResponse(HttpCallBack, reqData);
        }
        catch (Exception e)
        {
            reqData.Code = RequestState.ErrorCode.NetErr;
            reqData.ResponseData = e.ToString();
        }
    }

    /// <summary>
    /// Starts the UnityWebRequest-based POST as a coroutine on this component.
    /// </summary>
    public void HttpPost(RequestState reqData)
    {
        StartCoroutine(HttpPostInternal(reqData));
    }

    /// <summary>
    /// POST through UnityWebRequest; the body comes from PostDataRaw (a form) or PostData (UTF-8
    /// text), and the response is decoded according to its Content-Encoding and
    /// reqData.ResponseType before OnFinish or OnErr.
    /// </summary>
    public IEnumerator HttpPostInternal(RequestState reqData)
    {
        Debug.LogFormat("HttpPostInternal : {0}", reqData.Url);
        UnityWebRequest req = new UnityWebRequest(reqData.Url);

        // PostDataRaw takes priority over PostData; with neither set no upload handler is attached
        // and the POST has an empty body.
        if (reqData.PostDataRaw != null)
        {
            req.uploadHandler = new UploadHandlerRaw(reqData.PostDataRaw.data);
        }
        else if (!string.IsNullOrEmpty(reqData.PostData))
        {
            req.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(reqData.PostData));
        }

        req.downloadHandler = new DownloadHandlerBuffer();
        req.method = UnityWebRequest.kHttpVerbPOST;
        if (!String.IsNullOrEmpty(AuthString))
        {
            req.SetRequestHeader("CookieUnity", AuthString);
        }
        req.SetRequestHeader("Content-Type", reqData.ReqContentType);
        req.SetRequestHeader("Accept-Language", (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            ? "zh-cn"
            : "en-us");
        req.SetRequestHeader("x-device", SystemInfo.deviceUniqueIdentifier);
        req.SetRequestHeader("x-platform", Application.platform.ToString());
        // Send starts the request; the loop below yields once per frame until it completes, and no
        // OnUpdate calls are made on this path.
        req.Send();

        while (!req.isDone)
        {
            yield return 0;
        }

        reqData.StatusCode = (HttpStatusCode)req.responseCode;
        // Both transport errors and HTTP statuses of 400 or above count as failures here.
        if (req.isError || req.responseCode >= 400)
        {
            Debug.LogFormat("http err :{0}",req.error);
            // On an HTTP error status the server's response text is kept, so callers can show its
            // message; on a transport error the error string is kept.
            reqData.ResponseData = req.isError ? req.error : req.downloadHandler.text;
            if (reqData.OnErr != null)
            {
                reqData.OnErr(reqData);
            }
        }
        else
        {
            // As in HttpGetInternal, the Set-Cookie value becomes AuthString and is added to
            // cookieContainer for later requests.
            var cookie = req.GetResponseHeader("Set-Cookie");
            if (cookie != null)
            {
                AuthString = cookie;
                cookieContainer.SetCookies(new Uri(reqData.Url), cookie);
            }

            string contentEncoding = req.GetResponseHeader("Content-Encoding");
            reqData.ResponseDataRaw = req.downloadHandler.data;
            // A gzip body is decompressed by CompressionHelper; if that fails and returns null,
            // the compressed bytes are kept.
            if (contentEncoding == "gzip")
            {
                reqData.ResponseDataRaw = CompressionHelper.DeflateByte(req.downloadHandler.data) ?? req.downloadHandler.data;
                reqData.ResponseData = Encoding.UTF8.GetString(reqData.ResponseDataRaw);
            }
            // These checks run after the gzip step, so a gzip body with ResponseType String is
            // decoded from the decompressed bytes.
            if (contentEncoding == "protobuf")
            {
                reqData.ResponseDataRaw = req.downloadHandler.data;
            }
            else if (reqData.ResponseType == RequestState.EnumResponseType.String)
            {
                reqData.ResponseData = Encoding.UTF8.GetString(reqData.ResponseDataRaw);
            }

            reqData.Code = RequestState.ErrorCode.Ok;
            if (reqData.OnFinish != null)
            {
                reqData.OnFinish(reqData);
            }
        }

        yield break;
    }
    /// <summary>
    /// POST through HttpWebRequest: HttpGetReqCallBack writes the body, HttpCallBack and
    /// ReadCallBack read the response, and this loop reports the outcome, with a thread-pool wait
    /// as a second time limit.
    /// </summary>
    public IEnumerator HttpPostInternalNetFramework(RequestState reqData)
    {
        reqData.Req = (HttpWebRequest)WebRequest.Create(reqData.Url);

        reqData.Req.Method = "POST";
        reqData.Req.ContentType = reqData.ReqContentType;
        reqData.Req.CookieContainer = cookieContainer;
        reqData.Req.Headers.Add("Accept-Language",
            (Application.systemLanguage == SystemLanguage.Chinese ||
             Application.systemLanguage == SystemLanguage.ChineseSimplified)
                ? "zh-cn"
                : "en-us");
        reqData.Req.Headers.Add("x-device", SystemInfo.deviceUniqueIdentifier);
        if (Application.isEditor)
        {
            Debug.Log("http post : " + reqData.Url);
        }

        // Ar here is the request-stream operation, so the thread-pool wait below covers only
        // obtaining the request stream, not the response.
        reqData.Ar = reqData.Req.BeginGetRequestStream(HttpGetReqCallBack, reqData);

        ThreadPool.QueueUserWorkItem(o =>
        {
            var result = reqData.Ar.AsyncWaitHandle.WaitOne(reqData.TimeOut * 1000);
            if (!result)
            {
                Debug.LogWarningFormat("time out {0}  {1} ", reqData.Url, reqData.TimeOut);
                reqData.Code = RequestState.ErrorCode.TimeOut;
                reqData.ResponseData = "time out";
                // Clearing Req makes HttpGetReqCallBack, HttpCallBack and ReadCallBack return
                // early for this request once a time-out has been recorded.
                reqData.Req = null;
            }
        });

        var delay = 0f;
        // Same limit as the other HttpWebRequest paths: TimeOut seconds of accumulated frame time.
        while (delay < reqData.TimeOut)
        {
            if (reqData.Code == RequestState.ErrorCode.Ok)
            {
                if (reqData.OnFinish != null)
                {
                    reqData.OnFinish(reqData);
                }

                yield break;
            }

            if (reqData.Code == RequestState.ErrorCode.Forbidden)
            {
                if (reqData.OnForbidden != null)
                {
                    reqData.OnForbidden(reqData);
                }
                else if (RequestState.OnDefaultForbidden != null)
                {
                    RequestState.OnDefaultForbidden(reqData);
                }

                yield break;
            }

            if (reqData.Code != RequestState.ErrorCode.Loading)
            {
                if (reqData.OnErr != null)
                {
                    reqData.OnErr(reqData);
                }

                yield break;
            }

            delay += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        reqData.Code = RequestState.ErrorCode.TimeOut;
        if (reqData.OnErr != null)
        {
            reqData.OnErr(reqData);
        }

        Debug.LogWarning("http time out : " + reqData.Url);
    }

    /// <summary>
    /// Writes the POST body once the request stream is available, then requests the response
    /// through HttpCallBack; any exception sets NetErr with its text in ResponseData.
    /// </summary>
    private void HttpGetReqCallBack(IAsyncResult asyncResult)
    {
        var reqData = asyncResult.AsyncState as RequestState;
        if (reqData == null)
        {
            return;
        }

        // A null Req means the thread-pool wait already marked this request as timed out, so
        // nothing more is written.
        if (reqData.Req == null)
        {
            return;
        }

        try
        {
            var stream = reqData.Req.EndGetRequestStream(asyncResult);
            // PostDataRaw wins over PostData; if both are null, GetBytes throws and the request
            // ends as NetErr through the catch below.
            if (reqData.PostDataRaw != null)
            {
                stream.Write(reqData.PostDataRaw.data,0,reqData.PostDataRaw.data.Length);
            }
            else
            {
                var bytes = System.Text.Encoding.UTF8.GetBytes(reqData.PostData);
                stream.Write(bytes, 0, bytes.Length);
            }

            stream.Close();
            // The stream must be closed first so the request body is complete before the response
            // is requested.
            reqData.Req.BeginGetResponse(HttpCallBack, reqData);
        }
        catch (WebException e)
        {
            reqData.Code = RequestState.ErrorCode.NetErr;
            reqData.ResponseData = e.ToString();
        }
        catch (Exception e)
        {
            reqData.Code = RequestState.ErrorCode.NetErr;
            reqData.ResponseData = e.ToString();
        }
    }

    /// <summary>
    /// Runs on a thread-pool thread when response headers arrive for the GET, HEAD, POST and
    /// file-upload paths; it classifies the status and, unless it stops early, starts the chunked
    /// read loop in ReadCallBack.
    /// </summary>
    public void HttpCallBack(IAsyncResult asyncResult)
    {
        var rs = asyncResult.AsyncState as RequestState;
        if (rs == null)
        {
            return;
        }

        // Shares the _instance lock with HttpDownloadFileCallBack, so response headers of
        // concurrent requests are handled one at a time.
        lock (_instance)
        {
            var req = rs.Req;
            if (req == null)
            {
                return;
            }

            try
            {
                rs.WebResponse = (HttpWebResponse) req.EndGetResponse(asyncResult);
            }
            catch (WebException e)
            {
                // A connection failure and a missing response object both end as NetErr with a
                // fixed failure message in ResponseData.
                if (e.Status == WebExceptionStatus.ConnectFailure)
                {
                    rs.Code = RequestState.ErrorCode.NetErr;
                    rs.ResponseData = "数据读取失败";
                    Debug.LogWarningFormat("ConnectFailure");
                    return;
                }

                if (e.Response == null)
                {
                    rs.Code = RequestState.ErrorCode.NetErr;
                    rs.ResponseData = "数据读取失败";
                    return;
                }

                // An HTTP error status arrives as a WebException; its response is kept so its
                // status and body are still processed below.
                rs.WebResponse = (HttpWebResponse) e.Response;
                Debug.Log(string.Format("url : {0} ,s : {1}", rs.Url, rs.WebResponse.StatusCode));
            }
            catch (Exception e)
            {
                rs.Code = RequestState.ErrorCode.NetErr;
                rs.ResponseData = e.ToString();
                return;
            }

            rs.StatusCode = rs.WebResponse.StatusCode;
            // Only NoContent (Ok), NotModified and Forbidden return here; all other statuses fall
            // through to the body read, and ReadCallBack sets NetErr at the end for anything other
            // than OK.
            switch (rs.WebResponse.StatusCode)
            {
                case HttpStatusCode.Continue:
                    break;
                case HttpStatusCode.SwitchingProtocols:
                    break;
                case HttpStatusCode.OK:
                    break;
                case HttpStatusCode.Created:
                    break;
                case HttpStatusCode.Accepted:
                    break;
                case HttpStatusCode.NonAuthoritativeInformation:
                    break;
                case HttpStatusCode.NoContent:
                    rs.Code = RequestState.ErrorCode.Ok;
                    return;
                case HttpStatusCode.ResetContent:
                    break;
                case HttpStatusCode.PartialContent:
                    break;
                case HttpStatusCode.MultipleChoices:
                    break;
                case HttpStatusCode.Moved:
                    break;
                case HttpStatusCode.Redirect:
                    break;
                case HttpStatusCode.RedirectMethod:
                    break;
                case HttpStatusCode.NotModified:
                    rs.Code = RequestState.ErrorCode.NotModified;
                    return;
                case HttpStatusCode.UseProxy:
                    break;
                case HttpStatusCode.Unused:
                    break;
                case HttpStatusCode.RedirectKeepVerb:
                    break;
                case HttpStatusCode.BadRequest:
                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.PaymentRequired:
                    break;
                case HttpStatusCode.Forbidden:
                    rs.Code = RequestState.ErrorCode.Forbidden;
                    return;
                case HttpStatusCode.NotFound:
                case HttpStatusCode.MethodNotAllowed:
                case HttpStatusCode.NotAcceptable:
                case HttpStatusCode.ProxyAuthenticationRequired:
                case HttpStatusCode.RequestTimeout:
                case HttpStatusCode.Conflict:
                case HttpStatusCode.Gone:
                case HttpStatusCode.LengthRequired:
                case HttpStatusCode.PreconditionFailed:
                case HttpStatusCode.RequestEntityTooLarge:
                case HttpStatusCode.RequestUriTooLong:
                case HttpStatusCode.UnsupportedMediaType:
                case HttpStatusCode.RequestedRangeNotSatisfiable:
                case HttpStatusCode.ExpectationFailed:
                case HttpStatusCode.InternalServerError:
                case HttpStatusCode.NotImplemented:
                case HttpStatusCode.BadGateway:
                case HttpStatusCode.ServiceUnavailable:
                case HttpStatusCode.GatewayTimeout:
                case HttpStatusCode.HttpVersionNotSupported:
                    break;
            }

            // A null stream means no body can be read, so the request ends as NetErr with the
            // fixed failure message.
            rs.ResponseStream = rs.WebResponse.GetResponseStream();
            if (rs.ResponseStream == null)
            {
                rs.Code = RequestState.ErrorCode.NetErr;
                rs.ResponseData = "数据读取失败";
                return;
            }

            rs.BodyLength = rs.WebResponse.ContentLength;
            // The buffer is sized from ContentLength; an unknown length of -1 gives an empty array
            // that ReadCallBack grows chunk by chunk.
            rs.ResponseDataRaw = new byte[Math.Max(rs.WebResponse.ContentLength, 0)];
            // Reads at most 1024 bytes per call into rs.Buff, so Buff must hold at least 1024
            // bytes.
            rs.ResponseStream.BeginRead(rs.Buff, 0, 1024,
                ReadCallBack, rs);
        }
    }

    /// <summary>
    /// Handles one completed read: appends the chunk to ResponseDataRaw and issues the next read,
    /// or, at end of body, decodes the data and sets the final Code that the polling coroutines
    /// wait for.
    /// </summary>
    private void ReadCallBack(IAsyncResult asyncResult)
    {
        var ret = asyncResult.AsyncState as RequestState;
        if (ret == null)
        {
            return;
        }

        // A cleared Req means the request was abandoned after a time-out, so the read loop stops
        // without changing Code.
        if (ret.Req == null)
        {
            return;
        }

        var inStream = ret.ResponseStream;
        var count = 0;

        try
        {
            count = inStream.EndRead(asyncResult);
        }
        catch (Exception e)
        {
            ret.Code = RequestState.ErrorCode.NetErr;
            ret.ResponseData = e.ToString();
            return;
        }

        if (count > 0)
        {
            // The buffer grows only when a chunk would overflow it. Example: with unknown length
            // the array starts at 0, and a 2500-byte body grows it to 1024, then 2048, then 2500.
            if (ret.ReadedCount + count > ret.ResponseDataRaw.Length)
            {
                var raw = ret.ResponseDataRaw;
                Array.Resize(ref raw, ret.ReadedCount + count);
                ret.ResponseDataRaw = raw;
            }
            // ReadedCount is the write offset into ResponseDataRaw, so it must be advanced after
            // each copy and must start at 0 for a new request.
            Array.Copy(ret.Buff, 0, ret.ResponseDataRaw, ret.ReadedCount, count);
            ret.ReadedCount += count;
            ret.ResponseStream.BeginRead(ret.Buff, 0, 1024,
                ReadCallBack, ret);
        }
        else
        {
            // A gzip body is decompressed in place; if decompression fails the raw bytes are kept
            // and still decoded as text.
            if (ret.WebResponse.ContentEncoding == "gzip")
            {
                ret.ResponseDataRaw = CompressionHelper.DeflateByte(ret.ResponseDataRaw) ?? ret.ResponseDataRaw;
                ret.ResponseData = Encoding.UTF8.GetString(ret.ResponseDataRaw);
            }
            // A "protobuf" body is left as raw bytes, and any other encoding is decoded as UTF-8
            // text only when ResponseType is String.
            if (ret.WebResponse.ContentEncoding == "protobuf")
            {
            }
            else if (ret.ResponseType == RequestState.EnumResponseType.String)
            {
                ret.ResponseData = Encoding.UTF8.GetString(ret.ResponseDataRaw);
            }
            
            // The response is closed before Code is set, and a status other than OK ends as NetErr
            // even though its body was read and decoded above.
            ret.StatusCode = ret.WebResponse.StatusCode;
            ret.WebResponse.Close();
            if (ret.StatusCode != HttpStatusCode.OK)
            {
                ret.Code = RequestState.ErrorCode.NetErr;
                return;
            }

            ret.Code = RequestState.ErrorCode.Ok;
        }
    }

    /// <summary>
    /// Sends a tag and detail pair as a URL-encoded form through HttpPost; the no-op callbacks mean
    /// the result is ignored.
    /// </summary>
    public void AddClientLog(string tag, string detail)
    {
        WWWForm wwwForm = new WWWForm();
        wwwForm.AddField("tag", tag);
        wwwForm.AddField("detail", detail);
        var reqData = new RequestState();
        reqData.Action = string.Format("AddClientLog");
        reqData.PostDataRaw = wwwForm;
        reqData.ReqContentType = "application/x-www-form-urlencoded";
        reqData.ResponseType = RequestState.EnumResponseType.String;
        reqData.Controller = "MobileApiV2";
        reqData.OnFinish = o => {  };
        reqData.OnErr = o =>
        {
            return;
        };
        HttpPost(reqData);
    }

    /// <summary>
    /// Helper for decoding compressed response bodies.
    /// </summary>
    public class CompressionHelper
    {
        /// <summary>
        /// Decompresses gzip data with SharpZipLib's GZipInputStream in 4096-byte steps and returns
        /// the result; null input or any exception (such as data that is not gzip) returns null,
        /// which callers replace with the original bytes.
        /// </summary>
        public static byte[] DeflateByte(byte[] str)
        {
            if (str == null)
            {
                return null;
            }

            try
            {
                using (var ms = new MemoryStream(str))
                {
                    var byStream = new GZipInputStream(ms);
                    var writeData = new byte[4096];
                    using (var msread = new MemoryStream())
                    {
                        int size2;
                        // Read returns 0 only at the end of the decompressed data, so the loop
                        // collects every chunk before ToArray builds the result.
                        while ((size2 = byStream.Read(writeData, 0, writeData.Length)) != 0)
                        {
                            msread.Write(writeData, 0, size2);
                        }

                        return msread.ToArray();
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return null;
            }
        }
    }
}
