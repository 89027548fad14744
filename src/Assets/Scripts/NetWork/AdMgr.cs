/*
 * Fetches a text play list from the server, caches each listed video under the persistent data
 * path with a file name derived from the MD5 of its URL, and hands ready files to the native video
 * player. AtPlayTime issues an HTTP GET whose callback rebuilds playList and the readiness map,
 * then starts StartCheckDownload and PlayNext as coroutines on MainScript.Instance.
 * StartCheckDownload compares each cached file's size with the length a HEAD request reports,
 * marking matches ready and queuing the rest in DownloadingList, then launches StartDownload to
 * fetch the queue one file at a time. PlayNext reads the shared flag, index and readiness map, and
 * Stop clears the flag and halts the check and download coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace Assets.Scripts.NetWork
{
    internal class AdMgr : Singleton<AdMgr>
    {
        /// <summary>
        /// Gates PlayNext: set by AtPlayTime, cleared by Stop, so a pending PlayNext retry ends at
        /// its next step once this is false.
        /// </summary>
        private bool isPlayad;

        public bool IsPlayAd { get { return isPlayad; } set { isPlayad = value; } }
        /// <summary>
        /// Index into playList of the next entry to try; reset to 0 when a new list loads and
        /// wrapped to 0 by PlayNext.
        /// </summary>
        private int playIndex = 0;

        private List<string> playList = new List<string>();
        /// <summary>
        /// Keyed by full URL; false until the local copy has been verified by length or freshly
        /// downloaded.
        /// </summary>
        private Dictionary<string, bool> PlayFileIsReady = new Dictionary<string, bool>();

        /// <summary>
        /// URLs whose local file is missing, has the wrong length, or whose HEAD request failed;
        /// filled by StartCheckDownload, consumed by StartDownload.
        /// </summary>
        private List<string> DownloadingList = new List<string>();
        /// <summary>
        /// Handles kept so Stop can end the check and download passes.
        /// </summary>
        private Coroutine checkDownload, download;

        public IEnumerator AtPlayTime()
        {
            UnityEngine.Debug.LogFormat("at play time");
            isPlayad = true;
            // The coroutine ends as soon as the request is issued; all list handling happens later
            // in OnFinish.
            HttpNetClient.Instance.HttpGet(new RequestState()
            {
                FullUrl = $"{MainScript.Instance.ModelUrlBase}/{"Movie/playlist.txt"}",
                TimeOut = int.MaxValue,
                OnFinish = (o) =>
                {
                    // An empty response keeps the previous list, index and readiness state as they
                    // were.
                    if (o.ResponseData.Length > 0)
                    {
                        this.playList.Clear();
                        playIndex = 0;
                        PlayFileIsReady.Clear();
                        using (StringReader sr = new StringReader(o.ResponseData))
                        {
                            string line = sr.ReadLine();
                            while (line != null)
                            {
                                // Each non-empty line is a file name under Movie, e.g. the line
                                // "a.mp4" becomes "{ModelUrlBase}/Movie/a.mp4"; blank lines are
                                // dropped.
                                var item = $"{MainScript.Instance.ModelUrlBase}/Movie/{line}";
                                if (line.Length > 0)
                                {
                                    this.playList.Add(item);
                                    PlayFileIsReady[item] = false;
                                }
                                line = sr.ReadLine();
                            }
                        }
                        UnityEngine.Debug.LogFormat("下载列表完成 , 找到播放列表 {0}", playList.Count);
                        checkDownload = MainScript.Instance.StartCoroutine(StartCheckDownload());
                        // Starts while every entry is still false, so PlayNext cycles once a
                        // second until the check or a download marks one ready.
                        MainScript.Instance.StartCoroutine(PlayNext());
                    }
                }
            }, true);

            yield break;
        }

        private IEnumerator StartCheckDownload()
        {
            DownloadingList.Clear();
            foreach (var f in this.playList)
            {
                // The cache path is MD5(full URL) + ".mp4"; StartDownload and PlayNext derive the
                // same path and must stay in step with this.
                var hash = HtmlLocalCache.Md5String(f);
                string filePath = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, hash + ".mp4");
                if (System.IO.File.Exists(filePath))
                {
                    var fileItem = f;
                    UnityEngine.Debug.LogFormat("开始检查文件头 {0}", f);
                    // Yielding on the HEAD coroutine makes checks run strictly one after another.
                    yield return MainScript.Instance.StartCoroutine(
                        HttpNetClient.Instance.HttpHeadUni(new RequestState()
                        {
                            TimeOut = int.MaxValue,
                            FullUrl = fileItem,
                            OnFinish = (o) =>
                            {
                                var fi = new System.IO.FileInfo(filePath);
                                // File size is the only test; a local file of equal length but
                                // other content counts as ready.
                                if (fi.Length == o.BodyLength)
                                {
                                    UnityEngine.Debug.LogFormat("检查文件头完成 ,长度匹配 {0}", fileItem);
                                    PlayFileIsReady[fileItem] = true;
                                }
                                else
                                {
                                    UnityEngine.Debug.LogFormat("检查文件头完成 ,长度不匹配 重新下载 {0}", fileItem);
                                    DownloadingList.Add(fileItem);
                                }
                            },
                            OnErr = (o) =>
                            {
                                DownloadingList.Add(fileItem);
                            }
                        })
                        );
                }
                else
                {
                    DownloadingList.Add(f);
                }
                // One second pause after every entry, including missing files.
                yield return new WaitForSeconds(1);
            }

            // Started only after every entry has been checked, so DownloadingList is complete.
            download = MainScript.Instance.StartCoroutine(StartDownload());
        }

        public IEnumerator StartDownload()
        {
            UnityEngine.Debug.LogFormat("StartDownload");
            // DownloadingList must not change during this loop, since List enumeration throws on
            // modification.
            foreach (var f1 in this.DownloadingList)
            {
                var f = f1;
                UnityEngine.Debug.LogFormat("开始下载文件: {0}", f);
                var hash = HtmlLocalCache.Md5String(f);
                string filePath = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, hash + ".mp4");
                yield return MainScript.Instance.StartCoroutine(
                    HttpNetClient.Instance.DownloadStreamFile(new RequestFileState()
                    {
                        Url = f,
                        FilePath = filePath,
                        OnFinish = (o) =>
                        {
                            // Guarded because a newer play list may have cleared the map while
                            // this download ran.
                            if (PlayFileIsReady.ContainsKey(f1))
                            {
                                PlayFileIsReady[f1] = true;
                            }
                            UnityEngine.Debug.LogFormat("文件下载完成 :{0} ", f1);
                        },
                        OnErr = (o) =>
                        {
                            // A failed file stays not ready and is not retried in this pass.
                            UnityEngine.Debug.LogFormat("文件下载失败 {0} ", f1);
                        }
                    })
                    );
            }
            UnityEngine.Debug.LogFormat("下载完成");
        }

        public void Stop()
        {
            isPlayad = false;
            if (download != null)
                MainScript.Instance.StopCoroutine(download);
            if (checkDownload != null)
                MainScript.Instance.StopCoroutine(checkDownload);
        }

        /// <summary>
        /// Plays at most one file per call: if the current entry is not ready it advances and
        /// re-runs itself after one second. Example with three entries, none ready: index goes 0,
        /// 1, 2, then 3 wraps to 0 on the fourth call, and so on until one is ready or isPlayad is
        /// false.
        /// </summary>
        public IEnumerator PlayNext()
        {
            if (!isPlayad)
                yield break;
            if (this.playList.Count == 0)
                yield break;

            if (playIndex >= this.playList.Count)
                playIndex = 0;

            // The key always exists because playList and PlayFileIsReady are filled together.
            if (PlayFileIsReady[this.playList[playIndex]])
            {
                UnityEngine.Debug.LogFormat("开始播放{0}", this.playList[playIndex]);

                var hash = HtmlLocalCache.Md5String(this.playList[playIndex]);

                string filePath = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, hash + ".mp4");
                Global.PluginPlayVideo(filePath);
                // After starting playback the index moves on; the next entry plays only when
                // PlayNext is called again.
                playIndex++;
            }
            else
            {
                playIndex++;
                yield return new WaitForSeconds(1);
                MainScript.Instance.StartCoroutine(PlayNext());
            }
        }
    }
}
