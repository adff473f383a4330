// The start of the game outside the engine: it does the engine player's part and no more. It loads
// HeadScene, reads typed commands from standard input, one a line, runs frames between them and
// prints what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            Debug.Enabled = Environment.GetEnvironmentVariable("GAME_DEBUG_LOG") == "1";
            Scenes.Boot();
            Console.WriteLine("started: scene " + Engine.ActiveScene + " (commands: wait S, frames N, touch X Y, release, drag X1 Y1 X2 Y2, key NAME, click [Object/]Type.Method [args], screen, prefs, log, quit)");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line == "quit") break;
                try { Console.Write(Run(line)); }
                catch (Exception e) { Console.WriteLine("error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).Message); }
                if (Application.QuitRequested) { Console.WriteLine("the game quit"); break; }
            }
            PlayerPrefs.Save();
            return 0;
        }

        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        /// <summary>Runs one typed command and returns what it prints.</summary>
        public static string Run(string line)
        {
            string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (parts[0])
            {
                case "wait":
                    Engine.RunSeconds(float.Parse(parts[1], inv));
                    return "";
                case "frames":
                    Engine.RunFrames(int.Parse(parts[1], inv));
                    return "";
                case "touch":
                    Input.SetTouch(new Vector2(float.Parse(parts[1], inv), float.Parse(parts[2], inv)));
                    Engine.Frame();
                    return "";
                case "release":
                    Input.ReleaseTouch();
                    Engine.Frame();
                    return "";
                case "drag":
                    return Drag(new Vector2(float.Parse(parts[1], inv), float.Parse(parts[2], inv)), new Vector2(float.Parse(parts[3], inv), float.Parse(parts[4], inv)));
                case "key":
                    Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), parts[1]));
                    Engine.Frame();
                    return "";
                case "click":
                    string result = Click(parts[1], parts.Skip(2).ToArray());
                    Engine.Frame();
                    return result;
                case "screen":
                    return Screen();
                case "prefs":
                    return string.Concat(PlayerPrefs.All().Select(kv => kv.Key + " = " + kv.Value + "\n"));
                case "log":
                    return string.Concat(SdkLog.Lines.Select(l => l + "\n"));
                default:
                    return "unknown command: " + parts[0] + "\n";
            }
        }

        /// <summary>Calls a public method on the live component of that type (on the object of that name, when one is
        /// given before a slash), as a scene button's onClick does.</summary>
        public static string Click(string target, string[] args)
        {
            int slash = target.LastIndexOf('/');
            string objectName = slash < 0 ? null : target.Substring(0, slash);
            target = target.Substring(slash + 1);
            int dot = target.LastIndexOf('.');
            string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
            Type type = typeof(HeadScene).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes())
                .FirstOrDefault(t => t.Name == typeName && typeof(Component).IsAssignableFrom(t));
            if (type == null) return "no component type " + typeName + "\n";
            Component component = UnityEngine.Object.FindObjectsOfType(type).Cast<Component>().FirstOrDefault(c => objectName == null || c.name == objectName);
            if (component == null) return "no live " + (objectName == null ? "" : objectName + "/") + typeName + "\n";
            MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method == null) return typeName + " has no public " + methodName + " with " + args.Length + " arguments\n";
            object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
            object returned = method.Invoke(component, values);
            return method.ReturnType == typeof(void) ? "" : returned + "\n";
        }

        /// <summary>Hands a drag from one screen pixel to another to the scroll view under its start, as the engine's
        /// event system does (begin, drag, end), and runs a frame.</summary>
        public static string Drag(Vector2 from, Vector2 to)
        {
            ScrollRect scroll = UnityEngine.Object.FindObjectsOfType<ScrollRect>()
                .FirstOrDefault(s => s.content != null && ((RectTransform)s.transform).rect.Contains(from - ScreenPosition(s)));
            if (scroll == null) return "no scroll view at " + Pixel(from) + "\n";
            PointerEventData data = new PointerEventData { delta = to - from };
            scroll.OnBeginDrag(data);
            scroll.OnDrag(data);
            scroll.OnEndDrag(data);
            Engine.Frame();
            return "";
        }

        static object Convert(string text, Type type)
        {
            if (type.IsEnum) return Enum.Parse(type, text);
            return System.Convert.ChangeType(text, type, inv);
        }

        /// <summary>How many clips each source had started at the last screen.</summary>
        static readonly Dictionary<AudioSource, int> heard = new Dictionary<AudioSource, int>();

        /// <summary>The scene name, each active label with its text, each active image or sprite with its sprite name and screen position,
        /// each playing sound source's clip and volume, and every clip started since the last screen.</summary>
        public static string Screen()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("scene ").Append(Engine.ActiveScene).Append('\n');
            foreach (GameObject g in Engine.AllObjects)
            {
                if (!g.activeInHierarchy) continue;
                foreach (Component c in g.GetComponents<Component>())
                {
                    string shown = Shown(c);
                    if (shown != null) sb.Append(shown).Append('\n');
                }
            }
            foreach (AudioSource a in Engine.AllObjects.SelectMany(g => g.GetComponents<AudioSource>()))
            {
                if (a.isPlaying && a.isActiveAndEnabled) sb.Append("sound ").Append(a.name).Append(": ").Append(a.clip?.name).Append(", volume ").Append(a.volume.ToString("0.##", inv)).Append('\n');
                heard.TryGetValue(a, out int seen);
                for (int i = seen; i < a.Played.Count; i++)
                    sb.Append("played ").Append(a.name).Append(": ").Append(a.Played[i]).Append(", volume ").Append(a.Volumes[i].ToString("0.##", inv)).Append('\n');
                heard[a] = a.Played.Count;
            }
            return sb.ToString();
        }

        static string Shown(Component c)
        {
            switch (c)
            {
                case Text text when text.enabled && text.color.a > 0f && !string.IsNullOrEmpty(text.text):
                    return "text  " + Pixel(ScreenPosition(c)) + " " + c.name + ": " + text.text.Replace("\n", "\\n");
                case Image image when image.enabled && image.color.a > 0f && image.sprite != null:
                    return "image " + Pixel(ScreenPosition(c)) + " " + c.name + ": " + image.sprite.name;
                case UnityEngine.Video.VideoPlayer video when video.isPlaying:
                    return "video " + c.name + ": playing";
                case SpriteRenderer sprite when sprite.enabled && sprite.color.a > 0f && sprite.sprite != null:
                    return "sprite " + Pixel(ScreenPosition(c)) + " " + c.name + ": " + sprite.sprite.name;
                default:
                    return null;
            }
        }

        static string Pixel(Vector2 p) { return "(" + Math.Round(p.x).ToString(inv) + "," + Math.Round(p.y).ToString(inv) + ")"; }

        /// <summary>UI graphics and scroll views are laid out in pixels from the screen centre; sprites in world units, 100 pixels a unit, centred.</summary>
        public static Vector2 ScreenPosition(Component c)
        {
            Vector3 p = c.transform.position;
            if (c is Graphic || c is ScrollRect) return new Vector2(UnityEngine.Screen.width / 2f + p.x, UnityEngine.Screen.height / 2f + p.y);
            return new Vector2(UnityEngine.Screen.width / 2f + p.x * 100f, UnityEngine.Screen.height / 2f + p.y * 100f);
        }
    }
}
