// 玩家输入的命令, 每行一个; 每个命令之后运行一帧 (show, ad, signin 与 quit 除外)
//   wait SECONDS | call PATH METHOD [ARG] | click PATH | down PATH | up PATH | key NAME | type PATH TEXT
//   show [PATH] | ad success|fail|skip | signin success|fail | quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using com.snow.cn.sdk.demo.activity;
using UnityEngine;
using UnityEngine.UI;
using UnityHost;

public static class Commands
{
    //场景里输入框的 change / end edit 事件连到的方法
    static readonly string[,] InputHandlers =
    {
        { "Settings/Edit/50[0-5]$", "ResetEditSave" },
        { "Dice/DiceInput$", "DiceEditOver" },
        { "ChangeName/InputName$", "ResetEditRankName" },
    };

    /// <summary>
    /// DeclaredOnly, together with the BaseType walk in Lookup, lets a derived class's method be
    /// found before a base method with the same name and parameter count.
    /// </summary>
    const BindingFlags Methods = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

    public static bool Execute(string line, TextWriter output)
    {
        // Only the line ending and leading whitespace are removed, so the command word is
        // everything before the first space.
        line = line.TrimEnd('\r', '\n').TrimStart();
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1);
        // Empty entries are dropped, so repeated spaces never produce blank arguments.
        List<string> args = new List<string>(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        bool frame = true;
        try
        {
            switch (command)
            {
                // A blank line prints nothing and runs no frame.
                case "":
                    frame = false;
                    break;
                case "quit":
                    return false;
                case "show":
                    if (args.Count == 0)
                    {
                        foreach (GameObject root in Engine.SceneRoots)
                        {
                            Show(root.transform, 0, false, output);
                        }
                    }
                    else if (Need(Arg(args, 0), output) is GameObject shown)
                    {
                        if (shown.activeInHierarchy)
                        {
                            // Positions are also printed when the shown object lies under a Single
                            // or Game root.
                            Show(shown.transform, 0, IsMatch(shown.transform), output);
                        }
                        else
                        {
                            output.WriteLine(shown.name + " (inactive)");
                        }
                    }
                    frame = false;
                    break;
                case "wait":
                    // Invariant culture makes wait 0.5 parse the same on every locale.
                    Engine.Run(float.Parse(Arg(args, 0), CultureInfo.InvariantCulture));
                    break;
                case "call":
                    {
                        // Splitting into at most three parts keeps the argument whole, e.g. call
                        // A/B SetName Red Team passes "Red Team" as one string.
                        List<string> parts = new List<string>(rest.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries));
                        if (Need(Arg(parts, 0), output) is GameObject target)
                        {
                            // parts[0] is always present here, because Arg has already thrown on
                            // an empty list.
                            Call(target, Arg(parts, 1), parts.Count > 2 ? parts[2] : null, output, parts[0]);
                        }
                        break;
                    }
                case "click":
                    // Need prints the missing-object error and returns null, so the pattern test
                    // skips the action.
                    if (Need(Arg(args, 0), output) is GameObject clicked)
                    {
                        Engine.Click(clicked);
                    }
                    break;
                case "down":
                    if (Need(Arg(args, 0), output) is GameObject pressed)
                    {
                        Engine.PointerDown(pressed);
                    }
                    break;
                case "up":
                    if (Need(Arg(args, 0), output) is GameObject released)
                    {
                        Engine.PointerUp(released);
                    }
                    break;
                // The key name is matched ignoring case, so key space and key Space both parse.
                case "key":
                    //按下的那一帧, 再加上命令之后的一帧
                    Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), Arg(args, 0), true));
                    Engine.Frame();
                    break;
                case "type":
                    {
                        // Splitting into two parts keeps the typed text whole with its spaces;
                        // when no text is given, an empty string is typed.
                        List<string> parts = new List<string>(rest.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries));
                        if (Need(Arg(parts, 0), output) is GameObject field)
                        {
                            // After the text is set, each InputHandlers row runs if its regex
                            // matches the given path; the $ anchors mean Settings/Edit/503
                            // matches, but Settings/Edit/506 and paths with more after the name do
                            // not.
                            field.GetComponent<InputField>().text = parts.Count > 1 ? parts[1] : "";
                            // Each matching row calls its method through CallAbove, on the nearest
                            // object up the parent chain whose component declares that method.
                            for (int i = 0; i < InputHandlers.GetLength(0); i++)
                            {
                                if (Regex.IsMatch(parts[0], InputHandlers[i, 0]))
                                {
                                    CallAbove(field.transform, InputHandlers[i, 1]);
                                }
                            }
                        }
                        break;
                    }
                case "ad":
                    // Only the stored answer changes here; no frame runs.
                    ADUtil.Answer = Arg(args, 0);
                    frame = false;
                    break;
                case "signin":
                    VivoOfflineSdkImp.LoginAnswer = Arg(args, 0);
                    frame = false;
                    break;
                default:
                    output.WriteLine("error: unknown command " + command);
                    frame = false;
                    break;
            }
            if (frame)
            {
                Engine.Frame();
            }
        }
        catch (Exception e)
        {
            // Reflection wraps game exceptions in TargetInvocationException, so the chain is
            // unwrapped down to the innermost cause.
            while (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            // Argument and format errors come from the typed line, e.g. a missing argument or wait
            // abc, so only the message is printed; other exceptions are also traced to a game
            // method.
            if (e is ArgumentException || e is FormatException)
            {
                output.WriteLine("error: " + e.Message);
            }
            else
            {
                output.WriteLine(Describe(e));
            }
        }
        //游戏脚本在帧里抛出的异常 (引擎记下并继续, 同 Unity 的日志)
        int next = 0;
        // next ends one past the last exception already printed, compared by reference, so
        // exceptions reported after an earlier command are not printed again.
        for (int i = 0; i < Engine.Exceptions.Count; i++)
        {
            if (Engine.Exceptions[i] == s_Shown)
            {
                next = i + 1;
            }
        }
        //同一个异常每帧都抛时只打印一次, 带次数
        List<string> errors = new List<string>();
        // errors keeps the order in which messages first appear, while counts tallies repeats;
        // three identical messages print once, followed by x3.
        Dictionary<string, int> counts = new Dictionary<string, int>();
        for (int i = next; i < Engine.Exceptions.Count; i++)
        {
            s_Shown = Engine.Exceptions[i];
            string error = Describe(s_Shown);
            if (!counts.ContainsKey(error))
            {
                errors.Add(error);
                counts[error] = 0;
            }
            counts[error]++;
        }
        foreach (string error in errors)
        {
            output.WriteLine(counts[error] == 1 ? error : error + " x" + counts[error]);
        }
        // A quit requested by game code also ends the session.
        return !Engine.QuitRequested;
    }

    //已经打印过的最后一个异常
    static Exception s_Shown;

    //异常与抛出它的游戏方法 (跳过 .NET 自己的帧)
    static string Describe(Exception e)
    {
        // The stack is walked from the throw point, and the first method whose type is outside the
        // core library's assembly is named; if there is none, only the type and message are
        // printed.
        string where = "";
        foreach (System.Diagnostics.StackFrame frame in new System.Diagnostics.StackTrace(e).GetFrames())
        {
            MethodBase method = frame.GetMethod();
            if (method != null && method.DeclaringType != null && method.DeclaringType.Assembly != typeof(object).Assembly)
            {
                where = " (in " + method.DeclaringType.Name + "." + method.Name + ")";
                break;
            }
        }
        return "error: " + e.GetType().Name + ": " + e.Message + where;
    }

    //按名字找场景里的物体 (不像 Transform.Find 那样创建缺少的子物体); 同名时优先激活的
    public static GameObject Find(string path)
    {
        // The first name is matched among the scene roots and each later name among the direct
        // children of the previous match.
        string[] names = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
        Transform found = null;
        foreach (GameObject root in Engine.SceneRoots)
        {
            // Among same-named objects, a later match replaces the current one only while the
            // current one is inactive; e.g. inactive A, then active A, then active A picks the
            // second, and if all are inactive the last one wins.
            if (root != null && root.name == names[0] && (found == null || !found.gameObject.activeSelf))
            {
                found = root.transform;
            }
        }
        // Once a step finds nothing, found stays null and the loop ends.
        for (int i = 1; found != null && i < names.Length; i++)
        {
            Transform parent = found;
            found = null;
            for (int c = 0; c < parent.childCount; c++)
            {
                Transform child = parent.GetChild(c);
                if (child.name == names[i] && (found == null || !found.gameObject.activeSelf))
                {
                    found = child;
                }
            }
        }
        return found == null ? null : found.gameObject;
    }

    /// <summary>
    /// An empty or absent argument throws ArgumentException, which Execute prints as error: missing
    /// argument.
    /// </summary>
    static string Arg(List<string> args, int index)
    {
        if (index >= args.Count || args[index].Length == 0)
        {
            throw new ArgumentException("missing argument");
        }
        return args[index];
    }

    static GameObject Need(string path, TextWriter output)
    {
        GameObject go = Find(path);
        if (go == null)
        {
            output.WriteLine("error: no object " + path);
        }
        return go;
    }

    //在物体的组件上调用方法 (公有或私有, 0 或 1 个参数)
    static void Call(GameObject go, string method, string arg, TextWriter output, string path)
    {
        bool called = false;
        foreach (Component component in Engine.GetComponents(go))
        {
            // Every component that has a matching method is invoked, not only the first.
            MethodInfo info = Lookup(component.GetType(), method, arg == null ? 0 : 1);
            if (info != null)
            {
                // The single string argument is converted to the method's first parameter type; a
                // failed conversion escapes to Execute's catch.
                object[] values = arg == null ? null : new[] { Convert(arg, info.GetParameters()[0].ParameterType) };
                called = true;
                try
                {
                    info.Invoke(component, values);
                }
                catch (TargetInvocationException e)
                {
                    // An exception inside one component's method is printed, and the remaining
                    // components are still tried.
                    output.WriteLine(Describe(e.InnerException));
                }
            }
        }
        if (!called)
        {
            output.WriteLine("error: no method " + method + (arg == null ? "()" : "(arg)") + " on " + path);
        }
    }

    /// <summary>
    /// Starts at t and climbs through the parents, invoking only the first parameterless match
    /// found and then stopping; if nothing matches, nothing happens and nothing is printed.
    /// </summary>
    static void CallAbove(Transform t, string method)
    {
        for (; t != null; t = t.parent)
        {
            foreach (Component component in Engine.GetComponents(t.gameObject))
            {
                MethodInfo info = Lookup(component.GetType(), method, 0);
                if (info != null)
                {
                    info.Invoke(component, null);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Matches on name and parameter count only, not on parameter types, and returns the first hit
    /// found while walking from the type down through its base classes.
    /// </summary>
    static MethodInfo Lookup(Type type, string method, int count)
    {
        for (; type != null; type = type.BaseType)
        {
            foreach (MethodInfo info in type.GetMethods(Methods))
            {
                if (info.Name == method && info.GetParameters().Length == count)
                {
                    return info;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Enums are parsed by name ignoring case; other types go through ChangeType with invariant
    /// culture, e.g. "1.5" to float 1.5.
    /// </summary>
    static object Convert(string arg, Type type)
    {
        if (type.IsEnum)
        {
            return Enum.Parse(type, arg, true);
        }
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    //屏幕的文字版: 激活的物体, 缩进的树, 每行: 名字与它显示的东西
    static void Show(Transform t, int depth, bool match, TextWriter output)
    {
        // An inactive object prints nothing, and neither do any of its children.
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        StringBuilder line = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
        foreach (Component component in Engine.GetComponents(t.gameObject))
        {
            Describe(component, line);
        }
        if (t.gameObject.tag != "Untagged")
        {
            line.Append(" #").Append(t.gameObject.tag);
        }
        // Only x and y of a scale other than one are printed, with up to two decimals.
        if (!(t.localScale == Vector3.one))
        {
            line.AppendFormat(CultureInfo.InvariantCulture, " scale({0:0.##},{1:0.##})", t.localScale.x, t.localScale.y);
        }
        if (match && !(t.localPosition == Vector3.zero))
        {
            // Local position is rounded to whole units and is printed only inside a match.
            line.AppendFormat(CultureInfo.InvariantCulture, " @({0:0},{1:0})", t.localPosition.x, t.localPosition.y);
        }
        if (match && t.localEulerAngles.z != 0)
        {
            line.AppendFormat(CultureInfo.InvariantCulture, " rot {0:0.#}", t.localEulerAngles.z);
        }
        output.WriteLine(line.ToString());
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            // Once match is true, it stays true for the whole subtree.
            Show(child, depth + 1, match || IsMatch(child), output);
        }
    }

    //对局中的物体 (Single, Game) 也显示位置
    static bool IsMatch(Transform t)
    {
        // True when t or one of its ancestors is named Single or Game and sits directly under a
        // root, e.g. Canvas/Game/Pot matches but Canvas/X/Game does not.
        for (; t != null; t = t.parent)
        {
            if ((t.name == "Single" || t.name == "Game") && t.parent != null && t.parent.parent == null)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Clamps a channel to 0..1 and scales it to 0..255, e.g. 0.5 gives 127.5, which rounds to even
    /// as 128.
    /// </summary>
    static int Byte(float value)
    {
        return (int)Math.Round(Math.Clamp(value, 0f, 1f) * 255);
    }

    /// <summary>
    /// The if-chain describes each component as one kind only, in the order Text, Image, Slider,
    /// Scrollbar, InputField, Button, AudioSource.
    /// </summary>
    static void Describe(Component component, StringBuilder line)
    {
        Behaviour behaviour = component as Behaviour;
        int start = line.Length;
        if (component is Text text)
        {
            line.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
        }
        else if (component is Image image)
        {
            line.Append(" [").Append(image.sprite == null ? "" : image.sprite.name).Append(']');
            Color c = image.color;
            // An opaque white tint is left out; any other colour prints as RRGGBBAA hex.
            if (!(c == new Color(1, 1, 1, 1)))
            {
                line.AppendFormat(" #{0:X2}{1:X2}{2:X2}{3:X2}", Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));
            }
        }
        else if (component is Slider slider)
        {
            line.AppendFormat(CultureInfo.InvariantCulture, " ={0:0.###}", slider.value);
        }
        else if (component is Scrollbar scrollbar)
        {
            line.AppendFormat(CultureInfo.InvariantCulture, " ={0:0.###}", scrollbar.value);
        }
        else if (component is InputField field)
        {
            line.Append(" input \"").Append(field.text).Append('"');
        }
        else if (component is Button button)
        {
            line.Append(button.interactable ? " (button)" : " (button, not interactable)");
        }
        else if (component is AudioSource source && source.isPlaying)
        {
            // An AudioSource is described only while it is playing.
            line.Append(" playing ").Append(source.clip.name);
        }
        // off is appended only when this component added text and is a disabled Behaviour.
        if (line.Length > start && behaviour != null && !behaviour.enabled)
        {
            line.Append(" off");
        }
    }
}
