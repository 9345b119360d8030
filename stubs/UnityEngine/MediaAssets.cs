// Stand-in for the Unity engine: assets (TextAsset, Material, Renderer, MeshRenderer), Resources
// (files under <program dir>/Resources, found by path without extension) and AssetBundle in the
// stand-in bundle file format: UTF-8 JSON {"mainAsset":"Root","assets":{"Root": <GO>}} whose
// GameObjects are built with their components (created and filled by reflection) as inactive
// templates outside the scene, until Instantiate'd.
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] data;

        public TextAsset() { }
        internal TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { data = bytes; }

        public string text => Encoding.UTF8.GetString(data ?? new byte[0]);
        public byte[] bytes => data ?? new byte[0];
        public override string ToString() => text;
    }

    public class Material : Object
    {
        internal Material() { }

        /// <summary>
        /// Copies only the name, the main texture and the colour of the source. Unity's copy
        /// constructor also carries over the source material's shader and every other property it
        /// holds.
        /// </summary>
        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            color = source.color;
        }

        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        Material[] instances;
        [NonSerialized] Renderer instancesOf;

        // Stand-in: size of the mesh's local bounds (a unit cube unless the bundle says otherwise).
        public Vector3 meshSize = Vector3.one;

        public bool enabled { get; set; } = true;

        public Material sharedMaterial
        {
            get => sharedMaterials.FirstOrDefault();
            set => sharedMaterials = new[] { value };
        }

        public Material[] sharedMaterials
        {
            get
            {
                // A clone made by Instantiate keeps the original's current materials as its shared ones.
                if (instancesOf != this && instances != null)
                {
                    shared = instances;
                    instances = null;
                }
                return shared.ToArray();
            }
            set
            {
                shared = (value ?? new Material[0]).ToArray();
                instances = null;
            }
        }

        // As in Unity, reading material(s) gives this renderer its own copies, named "NAME (Instance)".
        public Material[] materials
        {
            get
            {
                Material[] source = sharedMaterials;
                if (instances == null)
                {
                    instances = source.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
                    instancesOf = this;
                }
                return instances.ToArray();
            }
            set
            {
                instances = (value ?? new Material[0]).ToArray();
                instancesOf = this;
            }
        }

        public Material material
        {
            get
            {
                Material[] m = materials;
                if (m.Length == 0)
                    materials = m = new[] { new Material { name = "Default-Material (Instance)" } };
                return m[0];
            }
            set
            {
                Material[] m = materials;
                if (m.Length == 0)
                    m = new Material[1];
                m[0] = value;
                materials = m;
            }
        }

        // World axis-aligned box around the mesh's local bounds.
        public Bounds bounds
        {
            get
            {
                Vector3 h = meshSize * 0.5f;
                Bounds b = new Bounds(transform.TransformPoint(-h), Vector3.zero);
                for (int i = 1; i < 8; i++)
                    b.Encapsulate(transform.TransformPoint(new Vector3((i & 1) != 0 ? h.x : -h.x, (i & 2) != 0 ? h.y : -h.y, (i & 4) != 0 ? h.z : -h.z)));
                return b;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public static class Resources
    {
        static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        // The file PATH.* under the Resources folder: .png/.jpg -> Texture2D, .prefab (bundle-format JSON) ->
        // GameObject template, .guiskin (JSON of GUISkin members) -> GUISkin, any other -> TextAsset.
        // Loaded assets are shared between calls, as in Unity; a missing file gives null.
        public static Object Load(string path) => Load(path, typeof(Object));

        /// <summary>
        /// Takes the first file named PATH.* in ordinal order, and only then checks that file's
        /// type. So when PATH.png and PATH.txt both exist, asking for a TextAsset gives null here:
        /// the .png file sorts first and loads as a Texture2D, and the result is cached under the
        /// path alone. Unity instead picks the asset at that path whose type matches the request.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            lock (Loaded)
            {
                if (!Loaded.TryGetValue(path, out asset) || asset == null)
                {
                    asset = Read(path);
                    Loaded[path] = asset;
                }
            }
            return asset != null && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        static Object Read(string path)
        {
            string full = Path.Combine(Root, path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir))
                return null;
            string file = Directory.GetFiles(dir, Path.GetFileName(full) + ".*").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
            if (file == null)
                return null;
            byte[] data = File.ReadAllBytes(file);
            string name = Path.GetFileNameWithoutExtension(file);
            Object asset;
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".png":
                case ".jpg":
                case ".jpeg":
                    var tex = new Texture2D(2, 2);
                    tex.LoadImage(data);
                    asset = tex;
                    break;
                case ".prefab":
                    asset = AssetBundle.FromBytes(data, file)?.mainAsset;
                    break;
                case ".guiskin":
                    using (JsonDocument doc = BundleReader.Parse(data))
                        asset = (Object)BundleReader.Convert(doc.RootElement, typeof(GUISkin), null);
                    break;
                default:
                    asset = new TextAsset(data);
                    break;
            }
            if (asset != null)
                asset.name = name;
            return asset;
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal AssetBundleRequest(Object asset) { this.asset = asset; }

        public Object asset { get; }
        /// <summary>
        /// The request is finished as soon as it is made, because LoadAsync has already loaded the
        /// asset. In Unity the load runs in the background, and isDone and progress change over
        /// later frames.
        /// </summary>
        public override bool isDone => true;
        public override float progress => 1f;
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        string main;

        public Object mainAsset => main != null && assets.TryGetValue(main, out Object o) ? o : null;

        public Object Load(string name) => Load(name, typeof(Object));

        public Object Load(string name, Type type) =>
            name != null && assets.TryGetValue(name, out Object o) && type.IsInstanceOfType(o) ? o : null;

        public AssetBundleRequest LoadAsync(string name, Type type) => new AssetBundleRequest(Load(name, type));

        // Unloads the templates; objects already instantiated from them stay.
        public void Unload(bool unloadAllLoadedObjects)
        {
            // Both false and true empty the bundle here, and true destroys only the GameObject
            // templates. The bundle's text assets are dropped from the dictionary without being
            // destroyed. Unity's Unload(true) destroys every asset loaded from the bundle.
            if (unloadAllLoadedObjects)
                foreach (GameObject go in assets.Values.OfType<GameObject>())
                    DestroyImmediate(go);
            assets.Clear();
        }

        internal static AssetBundle FromBytes(byte[] data, string source)
        {
            try
            {
                using (JsonDocument doc = BundleReader.Parse(data))
                {
                    JsonElement root = doc.RootElement;
                    var bundle = new AssetBundle { name = Path.GetFileNameWithoutExtension(source ?? "") };
                    bundle.main = root.GetProperty("mainAsset").GetString();
                    foreach (JsonProperty a in root.GetProperty("assets").EnumerateObject())
                    {
                        Object asset = a.Value.TryGetProperty("text", out JsonElement text) && !a.Value.TryGetProperty("components", out _)
                            ? new TextAsset(text.GetString())
                            : BundleReader.Build(a.Value);
                        asset.name = a.Value.TryGetProperty("name", out JsonElement n) ? n.GetString() : a.Name;
                        bundle.assets[a.Name] = asset;
                    }
                    return bundle;
                }
            }
            catch (Exception e)
            {
                Debug.LogError("The asset bundle '" + source + "' can't be loaded: " + e.Message);
                return null;
            }
        }
    }

    // Builds GameObject hierarchies from the bundle format and converts JSON values to field types.
    internal static class BundleReader
    {
        // The objects of one bundle hierarchy by path ("" = root, "child/sub") and its assets by name.
        internal sealed class Scope
        {
            internal readonly Dictionary<string, GameObject> paths = new Dictionary<string, GameObject>();
            internal readonly Dictionary<string, Object> named = new Dictionary<string, Object>();
        }

        static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>();

        internal static JsonDocument Parse(byte[] data)
        {
            int bom = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            return JsonDocument.Parse(new ReadOnlyMemory<byte>(data, bom, data.Length - bom));
        }

        internal static GameObject Build(JsonElement go)
        {
            var scope = new Scope();
            var fills = new List<(Component, JsonElement)>();
            GameObject root = Create(go, null, "", scope, fills);
            foreach ((Component c, JsonElement fields) in fills)
                foreach (JsonProperty f in fields.EnumerateObject())
                    Set(c, f.Name, f.Value, scope);
            return root;
        }

        static GameObject Create(JsonElement e, Transform parent, string path, Scope scope, List<(Component, JsonElement)> fills)
        {
            string name = e.TryGetProperty("name", out JsonElement n) ? n.GetString() : "GameObject";
            // The root is an asset outside the scene; children join it before getting components.
            GameObject obj = parent == null ? EngineHost.NewPrefab(name) : new GameObject(name);
            scope.paths[path] = obj;
            if (parent != null)
                obj.transform.SetParent(parent, false);
            if (e.TryGetProperty("tag", out JsonElement tag))
                obj.tag = tag.GetString();
            if (e.TryGetProperty("position", out JsonElement p))
                obj.transform.localPosition = (Vector3)Convert(p, typeof(Vector3), null);
            if (e.TryGetProperty("rotation", out JsonElement r))
                obj.transform.localRotation = (Quaternion)Convert(r, typeof(Quaternion), null);
            if (e.TryGetProperty("scale", out JsonElement s))
                obj.transform.localScale = (Vector3)Convert(s, typeof(Vector3), null);
            if (e.TryGetProperty("components", out JsonElement comps))
                foreach (JsonElement c in comps.EnumerateArray())
                {
                    Type t = FindType(c.GetProperty("type").GetString());
                    if (t == null || !typeof(Component).IsAssignableFrom(t))
                    {
                        Debug.LogError("Bundle component type not found: " + c.GetProperty("type").GetString());
                        continue;
                    }
                    Component comp = obj.GetComponent(t) ?? obj.AddComponent(t);
                    if (c.TryGetProperty("fields", out JsonElement fields))
                        fills.Add((comp, fields));
                }
            if (e.TryGetProperty("children", out JsonElement children))
                foreach (JsonElement child in children.EnumerateArray())
                {
                    string childName = child.TryGetProperty("name", out JsonElement cn) ? cn.GetString() : "GameObject";
                    Create(child, obj.transform, path.Length == 0 ? childName : path + "/" + childName, scope, fills);
                }
            if (e.TryGetProperty("active", out JsonElement active) && active.ValueKind == JsonValueKind.False)
                obj.SetActive(false);
            return obj;
        }

        internal static Type FindType(string name)
        {
            lock (Types)
            {
                if (Types.TryGetValue(name, out Type t))
                    return t;
                Type[] all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a =>
                {
                    try { return a.GetTypes(); }
                    catch (ReflectionTypeLoadException ex) { return ex.Types.Where(x => x != null).ToArray(); }
                }).ToArray();
                t = all.FirstOrDefault(x => x.FullName == name)
                    ?? all.FirstOrDefault(x => x.Name == name && x.Namespace == "UnityEngine")
                    ?? all.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x))
                    ?? all.FirstOrDefault(x => x.Name == name);
                Types[name] = t;
                return t;
            }
        }

        // Sets a field or property (public or not, declared here or in a base class).
        static void Set(object target, string member, JsonElement value, Scope scope)
        {
            // A renderer's stored materials are its shared ones, as in Unity's serialized data.
            if (target is Renderer && (member == "material" || member == "materials"))
                member = member == "material" ? "sharedMaterial" : "sharedMaterials";
            const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, Flags);
                if (f != null)
                {
                    f.SetValue(target, Convert(value, f.FieldType, scope));
                    return;
                }
                PropertyInfo p = t.GetProperty(member, Flags);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(target, Convert(value, p.PropertyType, scope));
                    return;
                }
            }
            Debug.LogWarning("Bundle field not found: " + target.GetType().Name + "." + member);
        }

        // number/string/bool/array values; [x,y(,z(,w))] for vectors, euler rotations, colours and rects;
        // {"text":..} a TextAsset; {"ref":"child/path"(,"component":"Type")} an object of the same
        // hierarchy; a string for an asset type names an asset (see Asset); another {...} a new object of
        // the member's type with its members set (an asset made so is known to the bundle by its name).
        internal static object Convert(JsonElement v, Type type, Scope scope)
        {
            Type under = Nullable.GetUnderlyingType(type);
            if (v.ValueKind == JsonValueKind.Null)
                return type.IsValueType && under == null ? Activator.CreateInstance(type) : null;
            type = under ?? type;
            if (v.ValueKind == JsonValueKind.Array)
            {
                float[] n = v.EnumerateArray().All(x => x.ValueKind == JsonValueKind.Number)
                    ? v.EnumerateArray().Select(x => x.GetSingle()).ToArray() : null;
                float At(int i) => i < n.Length ? n[i] : 0f;
                if (type == typeof(Vector2)) return new Vector2(At(0), At(1));
                if (type == typeof(Vector3)) return new Vector3(At(0), At(1), At(2));
                if (type == typeof(Quaternion)) return n.Length == 4 ? new Quaternion(n[0], n[1], n[2], n[3]) : Quaternion.Euler(At(0), At(1), At(2));
                if (type == typeof(Color)) return new Color(At(0), At(1), At(2), n.Length > 3 ? n[3] : 1f);
                if (type == typeof(Rect)) return new Rect(At(0), At(1), At(2), At(3));
                Type item = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
                var items = v.EnumerateArray().Select(x => Convert(x, item, scope)).ToArray();
                if (type.IsArray)
                {
                    Array arr = Array.CreateInstance(item, items.Length);
                    for (int i = 0; i < items.Length; i++)
                        arr.SetValue(items[i], i);
                    return arr;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (object o in items)
                    list.Add(o);
                return list;
            }
            if (v.ValueKind == JsonValueKind.Object)
            {
                if (v.TryGetProperty("ref", out JsonElement r))
                    return Reference(r.GetString(), v.TryGetProperty("component", out JsonElement c) ? c.GetString() : null, type, scope);
                if (v.TryGetProperty("text", out JsonElement text) && type.IsAssignableFrom(typeof(TextAsset)))
                    return new TextAsset(text.GetString());
                object obj = Activator.CreateInstance(type, true);
                foreach (JsonProperty p in v.EnumerateObject())
                    Set(obj, p.Name, p.Value, scope);
                if (obj is Object made && scope != null && !string.IsNullOrEmpty(made.name))
                    scope.named[made.name] = made;
                return obj;
            }
            if (v.ValueKind == JsonValueKind.String && typeof(Object).IsAssignableFrom(type))
                return Asset(v.GetString(), type, scope);
            if (type.IsEnum)
                return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString(), true) : Enum.ToObject(type, v.GetInt64());
            object raw = v.ValueKind == JsonValueKind.String ? v.GetString()
                : v.ValueKind == JsonValueKind.Number ? v.GetDouble()
                : (object)(v.ValueKind == JsonValueKind.True);
            return type == typeof(object) ? raw : System.Convert.ChangeType(raw, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        // A named asset: one already made for this bundle, else a Resources asset at that path, else a
        // new asset of that name (a material, clip, ...) shared by the bundle's later uses of the name.
        static Object Asset(string name, Type type, Scope scope)
        {
            if (scope != null && scope.named.TryGetValue(name, out Object made) && type.IsInstanceOfType(made))
                return made;
            Object asset = Resources.Load(name, type);
            if (asset == null && !typeof(GameObject).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type)
                && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
            }
            if (asset != null && scope != null)
                scope.named[name] = asset;
            return asset;
        }

        static object Reference(string path, string component, Type type, Scope scope)
        {
            if (scope == null || !scope.paths.TryGetValue((path ?? "").Trim('/'), out GameObject go))
            {
                Debug.LogWarning("Bundle reference not found: " + path);
                return null;
            }
            if (component != null)
                return go.GetComponent(FindType(component));
            if (typeof(Component).IsAssignableFrom(type))
                return go.GetComponent(type);
            return go;
        }
    }
}
