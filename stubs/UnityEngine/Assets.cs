// Stand-in for Unity's assets, Resources and PlayerPrefs (UnityEngine). Resources are read from
// the Resources folder beside the program: .json/.txt give a TextAsset, .png a Sprite named after
// the file, .prefab a prefab written as plain JSON:
// { "name": ..., "components": { "TypeName": { "field": value, ... } }, "children": [ ... ] }
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A sprite here carries only a name; Unity's Sprite has a texture and a rect.
    /// </summary>
    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; private set; }
    }

    public class Shader : Object { }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; private set; }
    }

    public class CanvasGroup : Component
    {
        public bool interactable = true;
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; private set; }
    }

    // Keeps the line's points and looks; nothing is drawn.
    public class LineRenderer : Component
    {
        public Material material;
        public Color startColor, endColor;
        public float startWidth, endWidth;
        public Vector3[] positions = new Vector3[0];

        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }

        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }

        public void SetVertexCount(int count) { Array.Resize(ref positions, count); }

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset)) return asset;
            string folder = Path.Combine(Root, Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return loaded[path] = file == null ? null : LoadFile(file);
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(Root, path);
            if (!Directory.Exists(folder)) return new T[0];
            return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f)))).OfType<T>().ToArray();
        }

        static Object LoadFile(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file))
            {
                case ".png":
                    return new Sprite { name = name };
                case ".prefab":
                    return Prefab.Build(JObject.Parse(File.ReadAllText(file)), true);
                default:
                    return new TextAsset(File.ReadAllText(file)) { name = name };
            }
        }
    }

    static class Prefab
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        // A live copy's scripts wake only once the whole copy is built, as in Unity.
        internal static GameObject Build(JObject source, bool asset)
        {
            PlayerLoop.building++;
            GameObject root;
            try
            {
                root = Create(source, asset, null);
                root.source = source;
                if (!asset) root.name += "(Clone)";
            }
            finally
            {
                PlayerLoop.building--;
            }
            PlayerLoop.Awake(root);
            return root;
        }

        static GameObject Create(JObject source, bool asset, Transform parent)
        {
            GameObject go = new GameObject((string)source["name"], asset);
            go.transform.parent = parent;
            foreach (JProperty entry in (source["components"] as JObject ?? new JObject()).Properties())
            {
                Type type = FindType(entry.Name);
                Component component = go.GetComponent(type) ?? go.AddComponent(type);
                foreach (JProperty field in ((JObject)entry.Value).Properties()) Set(component, field.Name, field.Value);
            }
            foreach (JObject child in source["children"] ?? new JArray()) Create(child, asset, go.transform);
            if (source["active"] != null) go.SetActive((bool)source["active"]);
            return go;
        }

        static void Set(Component component, string name, JToken value)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = component.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, flags | BindingFlags.DeclaredOnly);
                if (field != null) { field.SetValue(component, Value(value, field.FieldType)); return; }
                PropertyInfo property = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
                if (property != null) { property.SetValue(component, Value(value, property.PropertyType)); return; }
            }
            throw new MissingMemberException(component.GetType().Name, name);
        }

        // A string given for an asset field is the asset's path in Resources.
        static object Value(JToken value, Type type)
        {
            if (typeof(Object).IsAssignableFrom(type) && value.Type == JTokenType.String) return Resources.Load((string)value);
            return value.ToObject(type);
        }

        static Type FindType(string name)
        {
            if (!types.TryGetValue(name, out Type type))
            {
                // The game's assembly may not be loaded yet: look through what is loaded and
                // what that references.
                IEnumerable<Assembly> loaded = AppDomain.CurrentDomain.GetAssemblies();
                type = loaded.Concat(loaded.SelectMany(a => a.GetReferencedAssemblies()).Select(Assembly.Load)).Distinct()
                    .SelectMany(a => a.GetTypes())
                    .FirstOrDefault(t => (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t));
                types[name] = type ?? throw new TypeLoadException("No component type " + name);
            }
            return type;
        }
    }

    // Kept in one JSON file in Application.persistentDataPath.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        /// <summary>
        /// The file is read again whenever persistentDataPath names another file, and any values
        /// not saved are then lost; Unity keeps one store.
        /// </summary>
        static Dictionary<string, object> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (file != loadedFrom)
                {
                    loadedFrom = file;
                    values = File.Exists(file)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file))
                        : new Dictionary<string, object>();
                }
                return values;
            }
        }

        public static void SetString(string key, string value) { Values[key] = value; }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = value; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        /// <summary>
        /// Nothing reaches the file until Save is called, whereas Unity also saves PlayerPrefs when
        /// the application quits.
        /// </summary>
        public static void Save()
        {
            string json = JsonConvert.SerializeObject(Values);
            Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
            File.WriteAllText(loadedFrom, json);
        }
    }
}
