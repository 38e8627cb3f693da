// Stands in for Unity's serialised scene and prefab assets: reads the text format of DESIGN.md ("Prefab and
// scene files") and copies objects as Unity's serialisation does when it instantiates. A line `<- A, B` under
// an object names the messages that buttons send to it (Unity keeps them in the buttons' components).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class SceneFile
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Public fields of these types (and of GameObject) left unset by a file get a child object.</summary>
        private static readonly string[] Widgets = { "UILabel", "tk2dSprite", "tk2dTextMesh", "tk2dSpriteAnimator", "tk2dButton", "tk2dClippedSprite", "TextMesh", "Animation" };

        private class Setting
        {
            public GameObject go;
            public string member, value, where;
            public bool isReference;
        }

        /// <summary>Builds the objects of a file, sets their fields and references, and returns the top-level
        /// ones as inactive roots outside the scene (the caller activates them or keeps them as a prefab).</summary>
        internal static List<GameObject> Read(string file)
        {
            var tops = new List<GameObject>();
            var stack = new List<GameObject>();
            var made = new List<GameObject>();
            var settings = new List<Setting>();
            string[] lines = File.ReadAllLines(file);
            for (int i = 0; i < lines.Length; i++)
            {
                string text = lines[i].TrimEnd();
                string s = text.TrimStart();
                if (s.Length == 0 || s.StartsWith("//")) continue;
                string where = Path.GetFileName(file) + ":" + (i + 1);
                int depth = (text.Length - s.Length) / 2;
                bool buttons = s.StartsWith("<-");
                if (depth > stack.Count || (s[0] == '.' || buttons) && depth == 0)
                {
                    Warn(where, "bad indentation");
                    continue;
                }
                if (buttons)
                {
                    stack[depth - 1].buttons.AddRange(Split(s.Substring(2)));
                    continue;
                }
                if (s[0] == '.')
                {
                    int k = 1;
                    while (k < s.Length && (char.IsLetterOrDigit(s[k]) || s[k] == '_')) k++;
                    string rest = s.Substring(k).TrimStart();
                    bool isReference = rest.StartsWith("->");
                    if (!isReference && !rest.StartsWith("="))
                    {
                        Warn(where, "expected = or ->");
                        continue;
                    }
                    settings.Add(new Setting { go = stack[depth - 1], member = s.Substring(1, k - 1), value = rest.Substring(isReference ? 2 : 1).Trim(), where = where, isReference = isReference });
                    continue;
                }
                GameObject go = Make(s, where);
                if (depth == 0) tops.Add(go);
                else Attach(go, stack[depth - 1]);
                stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go);
                made.Add(go);
            }
            foreach (GameObject go in made) AddWidgetChildren(go, settings);
            foreach (Setting setting in settings) Apply(setting, tops);
            return tops;
        }

        private static void Warn(string where, string message)
        {
            Console.Out.WriteLine("[loader] " + where + ": " + message);
        }

        private static void Attach(GameObject child, GameObject parent)
        {
            child.transform.Attach(parent.transform);
            child.template = false;
        }

        /// <summary>`Name [#Tag] [inactive] [@Prefabs/Path] [: Type, Type]`</summary>
        private static GameObject Make(string line, string where)
        {
            int colon = line.IndexOf(':');
            string head = colon < 0 ? line : line.Substring(0, colon);
            var name = new List<string>();
            string tag = null, prefab = null;
            bool inactive = false;
            foreach (string token in head.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                if (token[0] == '#') tag = token.Substring(1);
                else if (token[0] == '@') prefab = token.Substring(1);
                else if (token == "inactive") inactive = true;
                else name.Add(token);
            }
            GameObject go = null;
            if (prefab != null)
            {
                GameObject original = Resources.Load(prefab) as GameObject;
                if (original == null) Warn(where, "no prefab " + prefab);
                else go = Clone(original);
            }
            go = go ?? new GameObject("", true);
            go.name = string.Join(" ", name);
            if (tag != null) go.tag = tag;
            if (inactive) go.m_active = false;
            foreach (string part in colon < 0 ? new string[0] : line.Substring(colon + 1).Split(','))
            {
                string typeName = part.Trim();
                if (typeName.Length == 0 || typeName == "Transform") continue;
                Type type = Engine.FindType(typeName);
                if (type == null)
                {
                    Warn(where, "no component type " + typeName);
                    continue;
                }
                go.AddRaw((Component)Activator.CreateInstance(type));
            }
            return go;
        }

        /// <summary>
        /// Unlike Unity, which leaves unset references null, this fills public GameObject or
        /// widget-typed fields that are still null and that no line of the file sets. Each gets a
        /// child named after the field, without an m_ prefix. An existing child of that name is
        /// reused, along with its component of that type.
        /// </summary>
        private static void AddWidgetChildren(GameObject go, List<Setting> settings)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (Engine.IsStandIn(c.GetType())) continue;
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    bool isObject = f.FieldType == typeof(GameObject);
                    if (!isObject && Array.IndexOf(Widgets, f.FieldType.Name) < 0) continue;
                    if (f.GetValue(c) != null || settings.Exists(s => s.go == go && s.member == f.Name)) continue;
                    string childName = f.Name.StartsWith("m_") ? f.Name.Substring(2) : f.Name;
                    Transform existing = go.transform.children.Find(t => t.gameObject.name == childName);
                    GameObject child = existing != null ? existing.gameObject : new GameObject(childName, true);
                    if (existing == null) Attach(child, go);
                    f.SetValue(c, isObject ? child : child.GetComponent(f.FieldType) ?? child.AddRaw((Component)Activator.CreateInstance(f.FieldType)));
                }
            }
        }

        /// <summary>A field or settable property of that name, on the first component that has one.</summary>
        private static void Apply(Setting setting, List<GameObject> tops)
        {
            foreach (Component c in setting.go.components)
            {
                MemberInfo member = Member(c.GetType(), setting.member);
                if (member == null) continue;
                var field = member as FieldInfo;
                var property = member as PropertyInfo;
                Type type = field != null ? field.FieldType : property.PropertyType;
                try
                {
                    object value = setting.isReference ? References(setting.value, type, tops) : Parse(setting.value, type);
                    if (field != null) field.SetValue(c, value);
                    else property.SetValue(c, value);
                }
                catch (Exception e)
                {
                    e = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                    Warn(setting.where, "." + setting.member + ": " + e.Message);
                }
                // Only the first component that has the member gets the value, whereas Unity's
                // files set each component's fields separately.
                return;
            }
            Warn(setting.where, "no member " + setting.member + " on " + setting.go.name);
        }

        /// <summary>Game scripts show their public members; stand-in types any of theirs.</summary>
        private static MemberInfo Member(Type type, string name)
        {
            for (Type t = type; t != typeof(Object); t = t.BaseType)
            {
                bool any = Engine.IsStandIn(t);
                FieldInfo f = t.GetField(name, Members);
                // Fields of game scripts can be set from a file only when public, so a private
                // [SerializeField] field, which Unity serialises, is not found. Settable
                // properties are also accepted here, which Unity's serialisation does not set.
                if (f != null && !f.IsInitOnly && (f.IsPublic || any)) return f;
                PropertyInfo p = t.GetProperty(name, Members);
                if (p != null && p.SetMethod != null && (p.SetMethod.IsPublic || any)) return p;
            }
            return null;
        }

        private static object References(string value, Type type, List<GameObject> tops)
        {
            if (!type.IsArray) return Resolve(value, type, tops);
            return Map(Split(value), type.GetElementType(), part => Resolve((string)part, type.GetElementType(), tops));
        }

        /// <summary>`Top/Child/...` from a top-level object of the file, or `@path` of an asset in Resources.</summary>
        private static object Resolve(string path, Type type, List<GameObject> tops)
        {
            Object target;
            if (path.StartsWith("@"))
            {
                target = Resources.Load(path.Substring(1));
            }
            else
            {
                string[] parts = path.Split('/');
                GameObject top = tops.Find(g => g.name == parts[0]);
                Transform t = top == null ? null : parts.Length == 1 ? top.transform : top.transform.Find(string.Join("/", parts.Skip(1)));
                target = t == null ? null : t.gameObject;
            }
            if (target == null) throw new Exception("no object " + path);
            if (type.IsInstanceOfType(target)) return target;
            Component c = target is GameObject go && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
            if (c == null) throw new Exception(path + " has no " + type.Name);
            return c;
        }

        /// <summary>12 | 1.5 | true | "text" | EnumValue | 1,0.5,0[,1] (vectors, colours) | 1,2,3 or "a","b" or "1,0,0","0,1,0" (arrays).</summary>
        private static object Parse(string value, Type type)
        {
            if (type.IsArray) return Map(Split(value), type.GetElementType(), part => Parse((string)part, type.GetElementType()));
            value = value.Trim();
            if (type == typeof(string)) return Unquote(value);
            if (value.StartsWith("\"")) value = Unquote(value);
            if (type.IsEnum) return Enum.Parse(type, value);
            if (type == typeof(bool)) return bool.Parse(value);
            if (type.IsPrimitive) return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            float[] n = value.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            if (type == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
            object result = Activator.CreateInstance(type);
            FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
            for (int i = 0; i < n.Length; i++) fields[i].SetValue(result, n[i]);
            return result;
        }

        /// <summary>An array of element type holding each item mapped.</summary>
        private static Array Map(IList items, Type element, Func<object, object> map)
        {
            Array result = Array.CreateInstance(element, items.Count);
            for (int i = 0; i < items.Count; i++) result.SetValue(map(items[i]), i);
            return result;
        }

        /// <summary>Splits `a, "b,c", d` (optionally in [ ]) at the commas outside quotes.</summary>
        private static List<string> Split(string value)
        {
            value = value.Trim();
            if (value.StartsWith("[") && value.EndsWith("]")) value = value.Substring(1, value.Length - 2);
            var parts = new List<string>();
            if (value.Trim().Length == 0) return parts;
            bool quoted = false;
            int start = 0;
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '"') quoted = !quoted;
                else if (value[i] == ',' && !quoted)
                {
                    parts.Add(value.Substring(start, i - start).Trim());
                    start = i + 1;
                }
            }
            parts.Add(value.Substring(start).Trim());
            return parts;
        }

        private static string Unquote(string value)
        {
            return value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"' ? value.Substring(1, value.Length - 2) : value;
        }

        #region Cloning

        /// <summary>Copies an object with its children and components into a new inactive root outside the
        /// scene.</summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
            {
                if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            }
            return copy;
        }

        private static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name, true) { tag = original.tag, m_active = original.m_active };
            go.buttons.AddRange(original.buttons);
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components)
            {
                if (!(c is Transform) && !c.destroyed) map[c] = go.AddRaw((Component)Activator.CreateInstance(c.GetType()));
            }
            foreach (Transform child in original.transform.children)
            {
                if (!child.destroyed) Attach(CloneTree(child.gameObject, map), go);
            }
            return go;
        }

        /// <summary>As Unity serialises: the public fields of game scripts and every field of the stand-ins, not
        /// [NonSerialized] or readonly ones; references into the original point into the copy.</summary>
        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Non-public fields of game scripts are skipped even with [SerializeField], which
            // Unity copies. Copy also declines List<T> fields and objects of [Serializable]
            // classes, so those keep what the new component's constructor gave them, whereas Unity
            // copies them.
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool all = Engine.IsStandIn(t);
                foreach (FieldInfo f in t.GetFields(Members))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || all)) continue;
                    object value = Copy(f.GetValue(from), map, out bool copied);
                    if (copied) f.SetValue(to, value);
                }
            }
        }

        private static object Copy(object value, Dictionary<Object, Object> map, out bool copied)
        {
            copied = true;
            if (value == null || value is string) return value;
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value.GetType().IsValueType) return value;
            // Array elements go through Copy too, so an element that is not null, a string, an
            // engine object or a value type becomes null in the copy; Unity copies serialisable
            // class elements.
            if (value is Array array) return Map(array, array.GetType().GetElementType(), item => Copy(item, map, out bool _));
            copied = false;
            return null;
        }

        #endregion
    }
}
