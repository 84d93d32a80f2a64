/*
 * Swaps the held cross for a plush model loaded from an asset bundle. When the game sets up a held
 * item with ID 468, a Harmony postfix hides the item's CrossModel child. It then parents a new
 * plush instance under the held item at a fixed local pose and scale, and sets every mesh material
 * on it to a weapon shader. The mod class turns on Harmony patching, creates a config file
 * category at init, and calls the UI hook once the SDK is ready.
 */
using System;
using System.IO;
using HarmonyLib;
using UnityEngine;
using RedLoader;
using SonsSdk;
using SonsSdk.Attributes;
using Sons.Player;
using Sons.Inventory;

namespace Cross2Ponmi
{
    public static class Config
    {
        public static ConfigCategory Category { get; private set; }

        public static void Init()
        {
            Category = ConfigSystem.CreateFileCategory("Cross2Ponmi", "Cross2Ponmi", "Cross2Ponmi.cfg");
        }
    }

    [AssetBundle("ponmi")]
    public static class PonmiAssetBundle
    {
        [AssetReference("Assets/Ponmi/pomni_plush.prefab")]
        public static GameObject PonmiPrefab { get; set; }
    }

    [HarmonyPatch(typeof(InventoryProps), "InitializeHeldItem")]
    public static class PatchInventoryPropsInitializeHeldItem
    {
        public static void Postfix(InventoryProps __instance, GameObject newInstance, ItemInstance itemInstance)
        {
            if (itemInstance._itemID != 468)
            {
                return;
            }
            
            var crossModel = newInstance.transform.Find("Cross(Clone)").Find("CrossModel");
            // The swap below deactivates this model, so a repeat call on the same instance returns
            // here instead of adding a second plush.
            if (!crossModel.gameObject.active)
            {
                return;
            }
            
            // Remove cross weapon
            crossModel.gameObject.SetActive(false);

            // Create hand toy
            GameObject plush = UnityEngine.Object.Instantiate(PonmiAssetBundle.PonmiPrefab);
            // Passing false keeps the prefab's local values, so the pose set next is measured
            // relative to the held item.
            plush.transform.SetParent(newInstance.transform, false);
            plush.transform.localPosition = new Vector3(-0.03f, -0.082f, 0.0182f);
            plush.transform.localEulerAngles = new Vector3(8.0f, 50.5455f, 355.4363f);
            plush.transform.localScale = new Vector3(0.010f, 0.010f, 0.010f);            
            
            // Set materials
            Shader shader = Shader.Find("Sons/Weapons/Lit BloodReveal Small Drops");
            
            void RecursiveIterate(Transform parentTransform)
            {
                for (int childIndex = 0; childIndex < parentTransform.childCount; childIndex++)
                {
                    Transform child = parentTransform.GetChild(childIndex);
                    // Only descendants of the plush root are visited, so the root object's own
                    // renderer is never changed.
                    if (child.gameObject.GetComponent<MeshRenderer>() != null)
                    {
                        // Reading Renderer.materials gives this renderer its own material copies,
                        // so the prefab's shared materials keep their shader.
                        var materials = child.gameObject.GetComponent<Renderer>().materials;
                        foreach (Material material in materials)
                        {
                            material.shader = shader;
                        }
                    }

                    if (child.childCount > 0)
                    {
                        RecursiveIterate(child);
                    }
                }
            }
            RecursiveIterate(plush.transform);
        }
    }

    public class Cross2Pomni : SonsMod
    {
        /// <summary>
        /// The file makes no manual PatchAll call, so this flag is what applies the postfix above.
        /// </summary>
        public Cross2Pomni() => HarmonyPatchAll = true;

        protected override void OnInitializeMod()
        {
            Config.Init();
        }

        protected override void OnSdkInitialized()
        {
            Cross2PomniUi.Create();
        }

        protected override void OnGameStart()
        {
        }
    }
}
