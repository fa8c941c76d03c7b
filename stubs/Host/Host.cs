// Stand-in for the Unity editor and player around the scripts: builds each scene from its scene file
// and turns typed commands into frames, taps, keys, drags, triggers and collisions (shared/DESIGN.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Host
{
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    readonly string folder;
    readonly IDictionary<string, string> scenes;
    readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

    public Host(string folder, IDictionary<string, string> scenes, TextWriter output)
    {
        this.folder = folder;
        this.scenes = scenes ?? new Dictionary<string, string>();
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset();
        Engine.Out = output;
        Engine.BuildScene = Build;
    }

    public static void Main(string[] args)
    {
        var host = new Host(args.Length > 0 ? args[0] : ".", null, Console.Out);
        if (args.Length > 1) host.Execute("load " + args[1]);
        host.Run(Console.In);
    }

    public void Run(TextReader input)
    {
        string line;
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null) Execute(line);
    }

    void Build(string name)
    {
        string text, path = Path.Combine(folder ?? ".", name + ".scene");
        if (!scenes.TryGetValue(name, out text)) text = File.Exists(path) ? File.ReadAllText(path) : "";
        foreach (var line in text.Split('\n')) Execute(line);
    }

    public void Execute(string line)
    {
        var words = Split(line);
        if (words.Count == 0 || words[0].StartsWith("#")) return;
        try
        {
            Dispatch(words);
        }
        catch (Exception e)
        {
            Engine.Out.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
    }

    void Dispatch(List<string> words)
    {
        switch (words[0])
        {
            case "new":
            case "prefab":
                int slash = words[1].LastIndexOf('/');
                var parent = slash < 0 ? null : Find(words[1].Substring(0, slash)).transform;
                var go = new GameObject(words[1].Substring(slash + 1), words[0] == "new" && (parent == null || parent.gameObject.inScene), parent);
                foreach (var word in words.Skip(2))
                    if (word == "inactive") go.activeSelf = false;
                    else if (word.StartsWith("tag=")) go.tag = word.Substring(4);
                    else throw new Exception("unknown option " + word);
                return;
            case "add":
                var type = typeof(Host).Assembly.GetTypes().FirstOrDefault(t => t.Name == words[2] && typeof(Component).IsAssignableFrom(t));
                if (type == null) throw new Exception("no component type " + words[2]);
                Find(words[1]).AddComponent(type, target => Serialized(target));
                return;
            case "set":
                var member = words[2].Split(new[] { '.' }, 2);
                Assign(Target(Find(words[1]), member[0]), member[1].Split('.'), 0, words[3]);
                return;
            case "on":
                var button = Clickable(words[1], false);
                var call = words[3].Split('.');
                var target = Target(Find(words[2]), call[0]);
                var method = Engine.FindMethod(target.GetType(), call[1], words.Count - 4);
                if (method == null) throw new Exception("no method " + words[3]);
                var arguments = Arguments(method, words.Skip(4).ToList());
                button.onClick.persistent.Add(new KeyValuePair<Object, Action>(target, () => method.Invoke(target, arguments)));
                return;
            case "load":
                Engine.Load(words[1]);
                return;
            case "frame":
                Frames(words.Count > 1 ? int.Parse(words[1]) : 1);
                return;
            case "wait":
                Frames((int)Math.Ceiling(double.Parse(words[1]) * 60 - 1e-6));
                return;
            case "click":
                Clickable(words[1], true).onClick.Invoke();
                return;
            case "key":
                var key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
                Engine.KeysDown.Add(key);
                Frames(1);
                Engine.KeysUp.Add(key);
                Frames(1);
                return;
            case "enter":
            case "stay":
            case "exit":
                var collider = Find(words[2]).GetComponent<Collider>();
                if (collider == null) throw new Exception(words[2] + " has no Collider");
                // Only the named object's behaviours get the message here, with the other object's
                // collider as argument; Unity sends trigger messages to the scripts on both
                // objects.
                Send(words[1], "OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1), collider);
                return;
            case "hit":
                // The Collision passed here carries only gameObject, and only the named object
                // hears of it, whereas Unity also fills contacts and velocities and informs both
                // objects.
                Send(words[1], "OnCollisionEnter", new Collision { gameObject = Find(words[2]) });
                return;
            case "drag":
                var item = Find(words[1]);
                if (!item.activeInHierarchy) throw new Exception(words[1] + " can't be dragged");
                Drag(item, Find(words[2]));
                return;
            case "call":
                var called = words[2].Split('.');
                var receiver = Target(Find(words[1]), called[0]);
                var function = Engine.FindMethod(receiver.GetType(), called[1], words.Count - 3);
                if (function == null) throw new Exception("no method " + words[2]);
                var values = Arguments(function, words.Skip(3).ToList());
                Engine.Call(() => function.Invoke(receiver, values));
                return;
            case "show":
                Show(words);
                return;
            case "seed":
                UnityEngine.Random.InitState(int.Parse(words[1]));
                return;
            case "prefs":
                foreach (var pref in Engine.Prefs.OrderBy(p => p.Key, StringComparer.Ordinal))
                    Engine.Out.WriteLine(pref.Key + " = " + Format(pref.Value));
                return;
            case "quit":
                Engine.QuitRequested = true;
                return;
        }
        throw new Exception("unknown command " + words[0]);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.Frame();
    }

    public GameObject Find(string path)
    {
        var names = path.Split('/');
        var found = Engine.Scene.Concat(Engine.Prefabs).FirstOrDefault(go => go.transform.parent == null && go.name == names[0]);
        foreach (var name in names.Skip(1))
            found = found == null ? null : found.transform.children.Select(t => t.gameObject).FirstOrDefault(go => go.name == name);
        if (found == null) throw new Exception("no object " + path);
        return found;
    }

    static Object Target(GameObject go, string typeName)
    {
        if (typeName == "GameObject") return go;
        var component = go.components.FirstOrDefault(c => Types(c.GetType()).Any(t => t.Name == typeName));
        if (component == null) throw new Exception(go.name + " has no " + typeName);
        return component;
    }

    static IEnumerable<Type> Types(Type type)
    {
        for (var t = type; t != null; t = t.BaseType) yield return t;
    }

    Button Clickable(string path, bool click)
    {
        var button = Find(path).GetComponent<Button>();
        if (button == null) throw new Exception(path + " has no Button");
        // A button counts as clickable unless it is inactive, not interactable, or under a
        // disabled Canvas; CanvasGroup settings and other UI covering it are not checked, although
        // in Unity they can stop the click.
        bool hidden = !(button.IsActive() && button.interactable);
        for (var t = button.transform; t != null; t = t.parent)
            hidden |= t.GetComponent<Canvas>() != null && !t.GetComponent<Canvas>().enabled;
        if (click && hidden) throw new Exception(path + " can't be clicked");
        return button;
    }

    void Send(string path, string message, object argument)
    {
        var go = Find(path);
        if (!go.activeInHierarchy) throw new Exception(path + " is inactive");
        foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToList()) Engine.Send(behaviour, message, argument);
    }

    static void Drag(GameObject item, GameObject slot)
    {
        var pointer = new PointerEventData { position = slot.transform.position };
        foreach (var handler in item.components.OfType<IBeginDragHandler>().ToList()) Engine.Call(() => handler.OnBeginDrag(pointer));
        foreach (var handler in item.components.OfType<IDragHandler>().ToList()) Engine.Call(() => handler.OnDrag(pointer));
        // OnDrop goes to the named slot whatever lies under the pointer; Unity's event system
        // raycasts at the pointer position and sends OnDrop to the handler it finds there.
        foreach (var handler in slot.components.OfType<IDropHandler>().ToList()) Engine.Call(() => handler.OnDrop(pointer));
        foreach (var handler in item.components.OfType<IEndDragHandler>().ToList()) Engine.Call(() => handler.OnEndDrag(pointer));
    }

    void Show(List<string> words)
    {
        var member = words[words.Count - 1].Split(new[] { '.' }, 2);
        var type = words.Count == 2 && member.Length == 2 ? typeof(Host).Assembly.GetTypes().FirstOrDefault(t => t.Name == member[0]) : null;
        var go = type == null ? Find(words[1]) : null;
        if (words.Count == 2 && type == null)
        {
            Engine.Out.WriteLine(words[1] + (go.activeSelf ? " active" : " inactive") + " tag=" + go.tag + " " + string.Join(" ", go.components.Select(c => c.GetType().Name)));
            return;
        }
        object value = type == null ? Target(go, member[0]) : null;
        foreach (var segment in member[1].Split('.'))
        {
            int index;
            value = Get(value, Name(segment, out index), type);
            type = null;
            if (index >= 0) value = ((IList)value)[index];
        }
        Engine.Out.WriteLine(string.Join(" ", words.Skip(1)) + " = " + Format(value));
    }

    static string Name(string segment, out int index)
    {
        int open = segment.IndexOf('[');
        index = open < 0 ? -1 : int.Parse(segment.Substring(open + 1, segment.Length - open - 2));
        return open < 0 ? segment : segment.Substring(0, open);
    }

    static MemberInfo Member(Type type, string name)
    {
        foreach (var t in Types(type))
        {
            var member = (MemberInfo)t.GetField(name, All) ?? t.GetProperty(name, All);
            if (member != null) return member;
        }
        throw new Exception(type.Name + " has no " + name);
    }

    static object Get(object target, string name, Type type = null)
    {
        var member = Member(type ?? target.GetType(), name);
        return member is FieldInfo ? ((FieldInfo)member).GetValue(target) : ((PropertyInfo)member).GetValue(target);
    }

    object Assign(object target, string[] segments, int at, string text)
    {
        int index;
        var member = Member(target.GetType(), Name(segments[at], out index));
        var type = member is FieldInfo ? ((FieldInfo)member).FieldType : ((PropertyInfo)member).PropertyType;
        bool last = at == segments.Length - 1;
        object value;
        if (index < 0) value = last ? Convert(text, type) : Assign(Get(target, member.Name), segments, at + 1, text);
        else
        {
            var elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            var list = (IList)Get(target, member.Name);
            if (type.IsArray && (list == null || list.Count <= index))
            {
                var grown = Array.CreateInstance(elementType, index + 1);
                if (list != null) ((Array)list).CopyTo(grown, 0);
                for (int i = list == null ? 0 : list.Count; i <= index && elementType.IsValueType; i++) grown.SetValue(Serialized(grown.GetValue(i)), i);
                list = grown;
            }
            while (list.Count <= index) list.Add(elementType.IsValueType ? Serialized(Activator.CreateInstance(elementType)) : null);
            list[index] = last ? Convert(text, elementType) : Assign(list[index] ?? Serialized(Activator.CreateInstance(elementType)), segments, at + 1, text);
            value = list;
        }
        if (member is FieldInfo) ((FieldInfo)member).SetValue(target, value);
        else ((PropertyInfo)member).SetValue(target, value);
        return target;
    }

    // What Unity's serialization gives a placed component or element: no null string, array or List<T>.
    static object Serialized(object target)
    {
        foreach (var field in Types(target.GetType()).SelectMany(t => t.GetFields(All)))
        {
            var type = field.FieldType;
            // Fields of other serializable class types are left null here, whereas Unity's
            // serializer creates an instance for them.
            if (field.IsStatic || (!field.IsPublic && !field.IsDefined(typeof(SerializeField))) || field.GetValue(target) != null) continue;
            if (type == typeof(string)) field.SetValue(target, "");
            else if (type.IsArray) field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
            else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) field.SetValue(target, Activator.CreateInstance(type));
        }
        return target;
    }

    object[] Arguments(MethodInfo method, List<string> texts)
    {
        var parameters = method.GetParameters();
        return texts.Select((text, i) => Convert(text, parameters[i].ParameterType)).ToArray();
    }

    object Convert(string text, Type type)
    {
        if (text == "none") return null;
        if (type == typeof(string)) return text;
        if (type.IsEnum) return Enum.Parse(type, text);
        var f = type.IsValueType && text.Contains(",") ? text.Split(',').Select(float.Parse).ToArray() : null;
        if (type == typeof(Vector3)) return new Vector3(f[0], f[1], f[2]);
        if (type == typeof(Vector2)) return new Vector2(f[0], f[1]);
        if (type == typeof(Quaternion)) return Quaternion.Euler(f[0], f[1], f[2]);
        if (type == typeof(Color)) return new Color(f[0], f[1], f[2]) { a = f.Length > 3 ? f[3] : 1 };
        if (type == typeof(GameObject)) return Find(text);
        if (typeof(Component).IsAssignableFrom(type))
        {
            var component = Find(text).components.FirstOrDefault(type.IsInstanceOfType);
            if (component == null) throw new Exception(text + " has no " + type.Name);
            return component;
        }
        if (typeof(Object).IsAssignableFrom(type))
        {
            Object placeholder;
            if (!placeholders.TryGetValue(type.Name + ":" + text, out placeholder))
            {
                placeholder = (Object)Activator.CreateInstance(type, true);
                placeholder.name = text;
                placeholders[type.Name + ":" + text] = placeholder;
            }
            return placeholder;
        }
        if (type.IsArray || typeof(IList).IsAssignableFrom(type))
        {
            var elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            var items = text.Split('|').Select(item => Convert(item, elementType)).ToArray();
            var list = type.IsArray ? Array.CreateInstance(elementType, items.Length) : (IList)Activator.CreateInstance(type);
            for (int i = 0; i < items.Length; i++)
                if (type.IsArray) list[i] = items[i]; else list.Add(items[i]);
            return list;
        }
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static string Format(object value)
    {
        var obj = value as Object;
        if (value == null || ((object)obj != null && !obj)) return "none";
        if ((object)obj != null) return obj.name;
        if (value is string) return (string)value;
        if (value is bool) return (bool)value ? "true" : "false";
        if (value is IDictionary)
            return string.Join("|", ((IDictionary)value).Keys.Cast<object>().Select(k => k + "=" + Format(((IDictionary)value)[k])));
        if (value is IEnumerable) return string.Join("|", ((IEnumerable)value).Cast<object>().Select(Format));
        return System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    static List<string> Split(string line)
    {
        var words = new List<string>();
        var word = new StringBuilder();
        bool quoted = false, any = false;
        foreach (char c in line.Trim())
        {
            if (c == '"') quoted = !quoted;
            else if (c == ' ' && !quoted)
            {
                if (any) words.Add(word.ToString());
                word.Clear();
                any = false;
                continue;
            }
            else word.Append(c);
            any = true;
        }
        if (any) words.Add(word.ToString());
        return words;
    }
}
