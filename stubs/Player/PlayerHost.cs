// Stand-in for the Unity player: the first scene, the frame loop and the player's commands.
// Tests drive it in-process the same way as the console does.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Player
{
    public class PlayerHost
    {
        public const float FrameTime = 1 / 30f;
        readonly string server;
        readonly Stopwatch clock = Stopwatch.StartNew();
        double last;

        public PlayerHost(string server, string dataFolder)
        {
            this.server = server.TrimEnd('/');
            Runtime.Reset();
            Assembly.Load("Assembly-CSharp");
            if (!string.IsNullOrEmpty(dataFolder)) Application.persistentDataPath = dataFolder;
            // A level's objects come with the level, as its Unity scene holds them.
            Runtime.LevelLoaded = level => Place(level, level);
        }

        public bool Quit { get; private set; }

        /// <summary>Sets up what the first scene holds.</summary>
        public void Start()
        {
            last = clock.Elapsed.TotalSeconds;
            var uiRoot = new GameObject("WindowsRoot");
            uiRoot.AddComponent<UIRoot>();
            uiRoot.AddComponent<UIPanel>();
            UnityEngine.Object.DontDestroyOnLoad(uiRoot);
            var uiCamera = new GameObject("Camera");
            uiCamera.transform.SetParent(uiRoot.transform, false);
            var camera = uiCamera.AddComponent<Camera>();
            uiCamera.AddComponent<UICamera>();
            uiCamera.tag = "MainCamera";

            // Inspector values are set before the object wakes, as a scene does.
            var main = new GameObject("Main");
            main.SetActive(false);
            var script = main.AddComponent<MainScript>();
            script.ServerUrlList = script.ServerUrlList.Select(OnServer).ToArray();
            script.ServerUrlImgList = script.ServerUrlImgList.Select(OnServer).ToArray();
            script.ModelUrlBase = OnServer(script.ModelUrlBase);
            script.PanelCamera = camera;
            main.SetActive(true);
        }

        /// <summary>Points an inspector URL at the server setting, keeping its path.</summary>
        public string OnServer(string url)
        {
            var uri = new Uri(url);
            return server + uri.PathAndQuery;
        }

        /// <summary>Runs frames for the given seconds of real time, about 30 a second.</summary>
        public void RunFrames(float seconds)
        {
            var end = clock.Elapsed.TotalSeconds + seconds;
            do
            {
                var now = clock.Elapsed.TotalSeconds;
                var wait = last + FrameTime - now;
                // Frames are paced to about 30 a second. A Unity player runs frames as fast as
                // vSync or Application.targetFrameRate allows.
                if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
                now = clock.Elapsed.TotalSeconds;
                // Frame time is capped at 0.1 s here. Unity caps Time.deltaTime at
                // Time.maximumDeltaTime, which is a third of a second by default.
                Runtime.Frame((float)Math.Min(now - last, 0.1));
                last = now;
            } while (clock.Elapsed.TotalSeconds < end && !Quit);
            if (Application.quitRequested) Quit = true;
        }

        public string Execute(string line)
        {
            var words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return "";
            var arg = words.Length > 1 ? words[1] : null;
            // click, submit and toggle take the whole rest of the line as the path.
            var path = line.Trim().Length > words[0].Length ? line.Trim().Substring(words[0].Length).Trim() : null;
            var rest = words.Length > 2 ? words[2] : null;
            try
            {
                switch (words[0])
                {
                    case "show": return Show();
                    case "wait": RunFrames(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); return "";
                    case "quit": Quit = true; return "";
                    case "key": Input.Press(arg); break;
                    case "click":
                        var clicked = Node(path);
                        var collider = clicked.GetComponent<Collider>();
                        if (collider != null && !collider.enabled) return "not clickable: " + path + "\n";
                        clicked.SendMessage("OnClick");
                        break;
                    case "type":
                        var input = Node(arg).GetComponent<UIInput>();
                        if (!input.enabled) return "not editable: " + arg + "\n";
                        input.value = rest ?? "";
                        break;
                    case "submit": Node(path).GetComponent<UIInput>().Submit(); break;
                    case "toggle": var toggle = Node(path).GetComponent<UIToggle>(); toggle.value = !toggle.value; break;
                    case "select": Node(arg).GetComponent<UIPopupList>().value = rest; break;
                    case "send":
                        var target = GameObject.Find(arg);
                        if (target == null) return "no object " + arg + "\n";
                        var parts = (rest ?? "").Split(new[] { ' ' }, 2);
                        target.SendMessage(parts[0], parts.Length > 1 ? parts[1] : null);
                        break;
                    case "add":
                        var type = Runtime.FindType(rest ?? "");
                        if (type != null) { var added = new GameObject(arg); added.SetActive(false); added.AddComponent(type); Wake(added); }
                        else if (!Place(arg, rest ?? "")) return "no component " + rest + "\n";
                        break;
                    case "open":
                        // A window that nothing in the program opens: the host's part, as with add.
                        var window = typeof(MainScript).Assembly.GetTypes().FirstOrDefault(t => t.Name == arg && t.BaseType != null
                            && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(Window<>));
                        if (window == null) return "no window " + arg + "\n";
                        var instance = window.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null);
                        if (rest == null) window.GetMethod("Open", new[] { typeof(Action) }).Invoke(instance, new object[] { null });
                        else
                        {
                            var open = window.GetMethods().First(m => m.Name == "Open" && m.DeclaringType == window && m.GetParameters().Length == 1);
                            open.Invoke(instance, new[] { Newtonsoft.Json.JsonConvert.DeserializeObject(rest, open.GetParameters()[0].ParameterType) });
                        }
                        break;
                    default: return "unknown command " + words[0] + "\n";
                }
            }
            catch (Exception e)
            {
                var inner = e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                UnityEngine.Debug.LogException(inner);
                return "error: " + inner.Message + "\n";
            }
            RunFrames(FrameTime);
            return "";
        }

        /// <summary>Places a scene object written as prefab text in the player's Scene folder, if there is one.</summary>
        static bool Place(string name, string file)
        {
            var scene = System.IO.Path.Combine(AppContext.BaseDirectory, "Scene", file + ".prefab.txt");
            if (!System.IO.File.Exists(scene)) return false;
            var asset = (GameObject)AssetBundle.LoadFromMemory(System.IO.File.ReadAllBytes(scene)).mainAsset;
            asset.SetActive(false);
            var added = UnityEngine.Object.Instantiate(asset);
            added.name = name;
            Wake(added);
            return true;
        }

        /// <summary>Inspector URLs point at the same server as MainScript's, before the object wakes.</summary>
        static void Wake(GameObject added)
        {
            foreach (var c in added.GetComponentsInChildren<MonoBehaviour>(true))
            {
                c.GetType().GetField("ApiUrl")?.SetValue(c, RequestState.BaseUrl);
                c.GetType().GetField("ModelUrlBase")?.SetValue(c, MainScript.Instance.ModelUrlBase);
            }
            added.SetActive(true);
        }

        /// <summary>The active object at a path as show prints it: a step Name#2 is the second of same-named siblings.</summary>
        static GameObject Node(string path)
        {
            var level = Listed(null);
            Transform found = null;
            foreach (var step in (path ?? "").Split('/'))
            {
                var hash = step.LastIndexOf('#');
                var nth = 0;
                var indexed = hash > 0 && int.TryParse(step.Substring(hash + 1), out nth);
                var name = indexed ? step.Substring(0, hash) : step;
                found = level.Where(t => t.name == name).Skip(indexed ? nth - 1 : 0).FirstOrDefault();
                if (found == null) throw new ArgumentException("no active object " + path);
                level = Listed(found);
            }
            return found.gameObject;
        }

        /// <summary>What show lists under a node (the active roots under null): its active children.</summary>
        static IEnumerable<Transform> Listed(Transform parent)
        {
            return parent == null ? Runtime.Roots.Where(r => r.activeInHierarchy).Select(r => r.transform)
                : parent.Cast<Transform>().Where(c => c.gameObject.activeSelf);
        }

        /// <summary>The active scene: each node's path, with label text, input value, toggle state and popup value.</summary>
        public string Show()
        {
            var sb = new StringBuilder();
            Walk(Listed(null), "", sb);
            return sb.ToString();
        }

        /// <summary>Each node, the second and later of same-named siblings with their index (Name#2).</summary>
        void Walk(IEnumerable<Transform> nodes, string parent, StringBuilder sb)
        {
            var seen = new Dictionary<string, int>();
            foreach (var t in nodes)
            {
                seen[t.name] = seen.TryGetValue(t.name, out var count) ? count + 1 : 1;
                var path = parent + t.name + (seen[t.name] > 1 ? "#" + seen[t.name] : "");
                sb.Append(path);
                var go = t.gameObject;
                var label = go.GetComponent<UILabel>();
                var input = go.GetComponent<UIInput>();
                var toggle = go.GetComponent<UIToggle>();
                var popup = go.GetComponent<UIPopupList>();
                if (input != null) sb.Append(" [input: ").Append(input.value).Append(']');
                else if (label != null) sb.Append(" \"").Append(label.text).Append('"');
                if (toggle != null) sb.Append(toggle.value ? " [on]" : " [off]");
                if (popup != null) sb.Append(" [popup: ").Append(popup.value).Append(" of ").Append(string.Join("|", popup.items)).Append(']');
                sb.Append('\n');
                Walk(Listed(t), path + "/", sb);
            }
        }
    }
}
