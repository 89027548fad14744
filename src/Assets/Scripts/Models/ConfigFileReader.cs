/*
 * Turns text made of key=value lines into a dictionary of trimmed keys and values. Lines it cannot
 * use are logged and skipped. UiConfig reaches it through Singleton<ConfigFileReader>.Instance.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Assets.Scripts.Models
{
    internal class ConfigFileReader : Singleton<ConfigFileReader>
    {
        public ConfigFileReader()
        {
        }

        public Dictionary<string, string> Read(string fileContent)
        {
            var rt = new Dictionary<string, string>();
            using (TextReader reader = new StringReader(fileContent))
            {
                var loopLine = reader.ReadLine();
                while (loopLine != null)
                {
                    // Blank lines and lines whose first character is # are skipped. The # test
                    // looks at the untrimmed line, so an indented # line is parsed as data.
                    if (loopLine.Trim().Length == 0 || loopLine.StartsWith("#"))
                    {
                        loopLine = reader.ReadLine();
                        continue;
                    }

                    // Splitting into at most two parts keeps any later = signs in the value: "a =
                    // b=c" gives key "a" and value "b=c".
                    var keyval = loopLine.Split(new[] { '=' }, 2);
                    if (keyval.Length != 2)
                    {
                        Debug.LogFormat("ConfigFileReader format err : {0} ", loopLine);
                        loopLine = reader.ReadLine();
                        continue;
                    }

                    var key = keyval[0].Trim();
                    var val = keyval[1].Trim();

                    // When a key repeats, the first value is kept and the later line is only
                    // logged.
                    if (rt.ContainsKey(key))
                    {
                        Debug.LogFormat("ConfigFileReader key exist {0} ", loopLine);
                        loopLine = reader.ReadLine();
                        continue;
                    }

                    rt.Add(key, val);

                    loopLine = reader.ReadLine();
                }
            }
            return rt;
        }
    }
}
