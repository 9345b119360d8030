/*
 * Offers a bundle's skins in a chooser UI through NREventBus and swaps materials on scene objects
 * when one is picked. Initialize resolves each skin's names against the scene: the chooser icon
 * and the materials come from the MeshRenderer of a container object found by name, and each
 * item's target object is also found by name. It then builds one chooser item per skin in the same
 * order as the skins list, so the index sent back through OnSkinSelected selects skins[index] in
 * ApplySkin. A Guid made in Initialize tags this chooser in every show and hide request.
 */
using UnityEngine;
using System.Collections.Generic;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using System.Linq;
using System;

public class BundleSkinChooserComponent : NRComponentBase
{
    #region PRIVATE_MEMBERS
	public GameObject skinContainer;
    public Guid skinChooserGuid;
    public List<SkinChooserItem> skinItems;

    public List<Cyrinor.FentaRen.FentaRen.LorvaLio.Models.BundleSkinModel> skins = new List<Cyrinor.FentaRen.FentaRen.LorvaLio.Models.BundleSkinModel>();
    public List<Texture2D> skinChooserTextures = new List<Texture2D>();

    #endregion PRIVATE_MEMBERS


    #region MONO_BEHAVIOIUR

    /// <summary>
    /// Called when [enable].
    /// </summary>
    private void OnEnable()
    {
        // When added by AddComponent on an active object, OnEnable runs before Initialize, so at
        // first skinItems is null and only the subscription happens; later re-enables show the
        // chooser again with the stored items. While enabled, every OnSkinSelected on the bus
        // applies that index to this component's skins.
        NREventBus.Instance.OnSkinSelected += this.ApplySkin;

        if (this.skinItems != null && this.skinItems.Count > 0)
        {
            NREventBus.Instance.RaiseShowNGUISkinChooser(this.skinItems, skinChooserGuid);
        }
    }

    /// <summary>
    /// Called when [disable].
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();
        NREventBus.Instance.OnSkinSelected -= this.ApplySkin;

        NREventBus.Instance.RaiseHideSkinChooser(skinChooserGuid);
    }

    public void Initialize(List<BundleSkinModel> skins, string skinContainerName)
    {
        this.skins = skins;
        this.skinContainer = GetSkinContainerGO(skinContainerName);

        SetSkinChooserUISlots(skins);

        // The Guid is made once per Initialize and is reused by every later show and hide call of
        // this component.
        skinChooserGuid = Guid.NewGuid();

        List<SkinChooserItem> items = new List<SkinChooserItem>();
        for (int i = 0; i < skins.Count; i++)
        {
            SkinChooserItem item = new SkinChooserItem();
            item.name = skins[i].Name;
            // TextureUI was filled by SetSkinChooserUISlots just above and is null when the skin's
            // icon material was not found.
            item.texture = skins[i].TextureUI;

            items.Add(item);
        }


        this.skinItems = items;
        NREventBus.Instance.RaiseShowNGUISkinChooser(items, skinChooserGuid);
    }

    public void ToggleSkinChooser(bool toggle)
    {
        if (toggle)
        {
            NREventBus.Instance.RaiseShowSkinChooser(skinChooserTextures, skinChooserGuid);
        }
        else
        {
            NREventBus.Instance.RaiseHideSkinChooser(skinChooserGuid);
        }
    }

    private GameObject GetSkinContainerGO(string skinContainerName)
    {
        GameObject skinContainerGO = null;

        //Bundle Skin Chooser Container
        if (GameObject.Find(skinContainerName) != null)
        {
            // When no active object has that name this returns null after logging; every later
            // material lookup then logs and returns null, so skins can still be listed but apply
            // nothing.
            skinContainerGO = GameObject.Find(skinContainerName);
        }
        else
        {
            DebugHelper.LogError("No Materials Container Found");
        }

        return skinContainerGO;
    }
    #endregion //MONO_BEHAVIOIUR

    #region PRIVATE_METODS

    private void SetSkinChooserUISlots(List<BundleSkinModel> skins)
    {
        foreach (BundleSkinModel model in skins)
        {
            //Texture
            model.TextureUI = GetSkinChooserUITexture(model);

            //Skin Items
            foreach (BundleSkinItemModel skinItem in model.SkinItems)
            {
                // Either lookup may leave null; ApplySkin skips items missing their object or
                // material.
                skinItem.ObjectToChange = GetSkinChooserItemGameObject(skinItem);
                skinItem.MaterialToApply = GetMaterialFromSkinContainer(skinItem.MaterialName);
            }
        }
    }


    private Texture2D GetSkinChooserUITexture(BundleSkinModel skin)
    {
        // The icon is the main texture of the container material named by SkinItemMaterialName; a
        // missing material, or a main texture that is not a Texture2D, gives null.
        Material skinItemMaterial = GetMaterialFromSkinContainer(skin.SkinItemMaterialName);

        return skinItemMaterial != null ? (skinItemMaterial.mainTexture as Texture2D) : null;

    }

    private GameObject GetSkinChooserItemGameObject(BundleSkinItemModel item)
    {
        GameObject skinChooserItemGameObject = null;

        if (GameObject.Find(item.ObjectName) != null)
        {
            skinChooserItemGameObject = GameObject.Find(item.ObjectName);
        }
        else
        {
            DebugHelper.LogError("No Object to Change in Item");
        }

        return skinChooserItemGameObject;
    }

    private Material GetMaterialFromSkinContainer(string materialName)
    {
        //Unity adds this to Instance Materials, leading to failure on comparison 
        materialName += " (Instance)";

        // Example: "Red" becomes "Red (Instance)" and matches the container's material of that
        // name.
        Material material = null;
		if (this.skinContainer != null)
        {
			if (this.skinContainer.GetComponent<MeshRenderer>() != null)
            {
				MeshRenderer meshRenderer = this.skinContainer.GetComponent<MeshRenderer>();
                if (meshRenderer.materials != null && meshRenderer.materials.Length > 0)
                {
                    if (meshRenderer.materials.Any(m => m.name == materialName))
                    {
                        // Names must be unique on the renderer, since SingleOrDefault throws when
                        // two materials match.
                        material = meshRenderer.materials.Where(m => m.name == materialName).SingleOrDefault();
                    }
                    else
                    {
                        DebugHelper.LogError("Material not found " + materialName);
                    }
                }
                else
                {
                    DebugHelper.LogError("No Materials on Skin Container");
                }
            }
            else
            {
                DebugHelper.LogError("No Mesh Renderer on Skin Container");
            }
        }
        else
        {
            DebugHelper.LogError("No Skin Container GameObject");
        }

        return material;
    }

    /// <summary>
    /// An index outside skins throws; each item whose object and material were both resolved gets
    /// that material on its renderer, and the others are left as they are.
    /// </summary>
    private void ApplySkin(int index)
    {
        if (skins[index].SkinItems != null && skins[index].SkinItems.Count > 0)
        {
            foreach (BundleSkinItemModel skin in skins[index].SkinItems)
            {
                if(skin.ObjectToChange != null && skin.MaterialToApply != null)
                {
                    skin.ObjectToChange.renderer.material = skin.MaterialToApply;
                }
            }
        }
    }

    public void Reset()
    {
        // Treats the first skin as the default, so at least one skin must exist or the index
        // throws.
        ApplySkin(0);
    }
    #endregion
}
