/*
 * A response body kept on disk under the data folder, named by the MD5 of its URL, with the
 * Last-Modified and Expires headers it came with. Md5String names downloaded files the same way.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class HtmlLocalCache
{
    private readonly string path;
    private DateTime expires;

    public HtmlLocalCache(string url)
    {
        // The HtmlCache folder is not created here, so on a first run the file checks below simply
        // find nothing.
        path = Path.Combine(Path.Combine(Application.persistentDataPath, "HtmlCache"), Md5String(url));
        // The body and its .meta file must both exist. Otherwise Data stays null, IsLoaded stays
        // false and both dates keep DateTime.MinValue.
        if (File.Exists(path) && File.Exists(path + ".meta"))
        {
            Data = File.ReadAllBytes(path);
            var meta = File.ReadAllLines(path + ".meta");
            // The first two lines of .meta hold the DateTime.ToBinary numbers that Save writes,
            // and long.Parse throws if either is not a number.
            LastModified = DateTime.FromBinary(long.Parse(meta[0]));
            expires = DateTime.FromBinary(long.Parse(meta[1]));
            IsLoaded = true;
        }
    }

    public static string Md5String(string s)
    {
        using (var md5 = MD5.Create())
        {
            var sb = new StringBuilder();
            // The "x2" format writes two lowercase hex digits per byte, so each name is 32
            // characters long.
            foreach (var b in md5.ComputeHash(Encoding.UTF8.GetBytes(s))) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }

    public byte[] Data { get; set; }
    public bool IsLoaded { get; private set; }
    public DateTime LastModified { get; private set; }

    public bool NeedRevalidate()
    {
        // An expiry equal to the current time already counts as stale, and an unset expires of
        // MinValue always returns true.
        return DateTime.UtcNow >= expires;
    }

    public void SetCacheProperty(HttpWebResponse response)
    {
        LastModified = response.LastModified.ToUniversalTime();
        DateTime value;
        // If the Expires header is missing or cannot be parsed, expiry becomes now, so the next
        // NeedRevalidate call returns true.
        expires = DateTime.TryParse(response.Headers["Expires"], out value) ? value.ToUniversalTime() : DateTime.UtcNow;
    }

    public void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        // A null Data is written as an empty file, which keeps the body and its .meta file paired.
        File.WriteAllBytes(path, Data ?? new byte[0]);
        File.WriteAllLines(path + ".meta", new[] { LastModified.ToBinary().ToString(), expires.ToBinary().ToString() });
        IsLoaded = true;
    }
}
