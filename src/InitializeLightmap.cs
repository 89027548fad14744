/*
 * Keeps baked lighting data on this component so it can be put back later. StoreLightmap copies
 * four things from the child renderers, the scene and the child reflection probes into serialized
 * arrays: each renderer's lightmap index and scale/offset, the scene's lightmapFar textures and
 * lightmap mode, and each probe's baked texture. RestoreLightmap writes those arrays back, on
 * Awake or when ticked in the inspector. The arrays are parallel: entry i of lightmapIndexs and
 * lightmapScaleOffsets belongs to renderers[i], and reflProbTextures[i] belongs to reflProbs[i].
 * Storing must therefore run before restoring, and must run again whenever children are added or
 * reordered.
 */
using UnityEngine;

// This script saves and restores information that is stored in lightmaps scene, which normally does not persist in the editor.
public class InitializeLightmap : MonoBehaviour
{
    public Renderer[] renderers;
    public int[] lightmapIndexs;
    public Vector4[] lightmapScaleOffsets;
    public Texture2D[] lightmapFarTextures;
    public LightmapsMode lightmapMode; 

    public ReflectionProbe[] reflProbs;
    public Texture[] reflProbTextures;
    public bool storeLightmap = false;
    public bool resotreLightmap = false;

    /// <summary>
    /// Restores as soon as the object loads, so the stored lightmaps replace whatever the scene
    /// currently holds before rendering starts.
    /// </summary>
    private void Awake()
    {
        RestoreLightmap();        
    }
    /// <summary>
    /// The two bools work as inspector buttons. Each action runs once when its box is ticked, and
    /// the box is then cleared so the next validation does not repeat it.
    /// </summary>
    private void OnValidate()
    {
        if (storeLightmap)
        {
            StoreLightmap();
            storeLightmap = false;
        }
        if (resotreLightmap)
        {
            RestoreLightmap();
            resotreLightmap = false;
        }
    }
    public void StoreLightmap()
    {
        //the lightmap textures are read from the lightmapFar textures of the current lightmap settings
        //and kept on this component so they can be restored at runtime

        renderers = gameObject.GetComponentsInChildren<Renderer>();
        int length = renderers.Length;
        lightmapIndexs = new int[length];
        lightmapScaleOffsets = new Vector4[length];

        //for every renderer (point that uses lightmap), store the index into the lightmap array
        //so it knows where to look
        //also store the offset, so it knows where UV map in that big lightmap it uses
        for (int i = 0; i < length; i++)
        {
            Renderer renderer = renderers[i];
            lightmapIndexs[i] = renderer.lightmapIndex;
            lightmapScaleOffsets[i] = renderer.lightmapScaleOffset;
        }
        //the mode can be low/medium/high
        //we need this if we use some editor script that switches between these modes, so we can switch back 
        lightmapMode = LightmapSettings.lightmapsMode;

        // The order of this array matters, because each renderer's lightmapIndex is a position in
        // it.
        LightmapData[] lightmaps = LightmapSettings.lightmaps;
        length = lightmaps.Length;
        lightmapFarTextures = new Texture2D[length];

        for (int i = 0; i < length; i++)
        {
            lightmapFarTextures[i] = lightmaps[i].lightmapFar;
        }

        //Do the same thing for reflection probes
        reflProbs = gameObject.GetComponentsInChildren<ReflectionProbe>();
        length = reflProbs.Length;
        reflProbTextures = new Texture[length];
        for (int i = 0; i < length; i++)
        {
            reflProbTextures[i] = reflProbs[i].bakedTexture;
        }
    }

    /// <summary>
    /// Assumes the arrays were filled by StoreLightmap with matching lengths. Only lightmapFar is
    /// set on each rebuilt LightmapData; its other textures stay unassigned.
    /// </summary>
    public void RestoreLightmap()
    {
        int length = renderers.Length;

        for (int i = 0; i < length; i++)
        {
            Renderer renderer = renderers[i];

            renderer.lightmapIndex = lightmapIndexs[i];
            // The scale/offset maps mesh UVs into a region of the lightmap as uv * xy + zw. For
            // example, (0.5, 0.5, 0.5, 0) maps UVs 0..1 to x 0.5..1 and y 0..0.5, the bottom-right
            // quarter of the texture.
            renderer.lightmapScaleOffset = lightmapScaleOffsets[i];
        }

        length = lightmapFarTextures.Length;
        LightmapData[] lightmapDatas = new LightmapData[length];

        for (int i = 0; i < length; i++)
        {
            lightmapDatas[i] = new LightmapData();
            lightmapDatas[i].lightmapFar = lightmapFarTextures[i];
        }

        // Assigning the array replaces the scene's lightmaps. Texture i keeps position i, so the
        // restored lightmapIndex values still point at the right texture.
        LightmapSettings.lightmaps = lightmapDatas;
        LightmapSettings.lightmapsMode = lightmapMode;

        //restore probe cubemaps
        length = reflProbs.Length;
        for (int i = 0; i < length; i++)
        {
            reflProbs[i].bakedTexture = reflProbTextures[i];
        }
    }


}
