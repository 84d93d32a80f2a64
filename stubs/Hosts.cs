// Plain stand-ins for Unity, RedLoader with its SonsSdk, and the game: only what the mod calls.
using System.Reflection;
using HarmonyLib;
using UnityEngine;
using SonsSdk.Attributes;

namespace UnityEngine
{
    public struct Vector3(float x, float y, float z)
    {
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            var copy = (T)original.Clone();
            copy.name += "(Clone)";
            return copy;
        }

        protected virtual Object Clone() => (Object)MemberwiseClone();
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new shader with the requested name, unlike Unity, which returns null
        /// for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) => new() { name = name };
    }

    public class Material : Object
    {
        public Shader shader;
    }

    public class Renderer
    {
        public Material[] materials;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Transform : Object
    {
        List<GameObject> children = [];
        public Vector3 localPosition, localEulerAngles, localScale;
        public Transform transform => this;
        public GameObject gameObject => (GameObject)this;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string name) => children.Find(child => child.name == name);
        /// <summary>
        /// Only appends to the new parent's children and ignores worldPositionStays, leaving the
        /// object in any earlier parent's list, unlike Unity, which moves it out of its old parent.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays) => parent.children.Add(gameObject);

        protected override Object Clone()
        {
            var copy = (Transform)base.Clone();
            copy.children = children.ConvertAll(child => (GameObject)child.Clone());
            return copy;
        }
    }

    public class GameObject : Transform
    {
        public List<object> components = [];
        public bool active = true;

        public GameObject(string name) => this.name = name;

        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }
}

namespace RedLoader
{
    public record ConfigCategory(string Identifier, string DisplayName, string FileName);

    public static class ConfigSystem
    {
        public static ConfigCategory CreateFileCategory(string identifier, string displayName, string fileName) => new(identifier, displayName, fileName);
    }
}

namespace SonsSdk
{
    public abstract class SonsMod
    {
        protected bool HarmonyPatchAll;

        protected virtual void OnInitializeMod()
        {
        }

        protected virtual void OnSdkInitialized()
        {
        }

        protected virtual void OnGameStart()
        {
        }

        public void Load()
        {
            var assembly = GetType().Assembly;
            if (HarmonyPatchAll)
            {
                new Harmony(assembly.FullName).PatchAll(assembly);
            }
            OnInitializeMod();
            foreach (var property in assembly.GetTypes().Where(type => type.IsDefined(typeof(AssetBundleAttribute))).SelectMany(type => type.GetProperties()))
            {
                var reference = property.GetCustomAttribute<AssetReferenceAttribute>();
                if (reference != null)
                {
                    var prefab = new GameObject(Path.GetFileNameWithoutExtension(reference.Path));
                    var mesh = new GameObject("mesh");
                    mesh.components.Add(new MeshRenderer { materials = [new Material()] });
                    mesh.transform.SetParent(prefab.transform, false);
                    property.SetValue(null, prefab);
                }
            }
            OnSdkInitialized();
            OnGameStart();
        }
    }
}

namespace SonsSdk.Attributes
{
    public class AssetBundleAttribute(string name) : Attribute
    {
        public string Name => name;
    }

    public class AssetReferenceAttribute(string path) : Attribute
    {
        public string Path => path;
    }
}

namespace Sons.Inventory
{
    public class ItemInstance
    {
        public int _itemID;
    }

    public class InventoryProps
    {
        public void InitializeHeldItem(GameObject newInstance, ItemInstance itemInstance)
        {
        }
    }
}

namespace Sons.Player
{
}
