/*
 * Renders the view from renderCamera into a cubemap and assigns it to a list of materials. This
 * happens either once from the context menu or repeatedly in Update.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class RenderSkyboxCubemap : MonoBehaviour
{
    public bool useRealtimeReflection = false;
    public Camera renderCamera;
    public Cubemap cubemap;
    public Material[] targetMaterials;
    public string[] targetProprotyNames;
    public int frameCountInterval = 30;
    public int textureSize = 128;

    public bool alwayCreatNew = true;
    public TextureFormat targetFormat = TextureFormat.RGB24;
    public string saveTexturesPath = string.Empty;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (useRealtimeReflection)
        {
            // Renders when Time.frameCount is a multiple of the interval, e.g. frames 30, 60 and
            // 90 for 30; an interval of 0 or less renders every frame.
            if (frameCountInterval <= 0 || Time.frameCount % frameCountInterval == 0)
            {
                RenderCubemap();
            }
        }
    }
    [ContextMenu("RenderCubemap")]
    Cubemap RenderCubemap()
    {
        // A cached cubemap of another format is dropped only when alwayCreatNew is set; a change
        // of textureSize alone keeps it.
        if (cubemap != null && cubemap.format != targetFormat && alwayCreatNew)
        {
            cubemap = null;
        }
        if (cubemap == null)
        {
            cubemap = new Cubemap(textureSize, targetFormat, false);
        }

        // Face mask 63 sets all six face bits, so every face is rendered.
        renderCamera.RenderToCubemap(cubemap, 63);
        for (int i = 0; i < targetMaterials.Length; i++)
        {
            if (targetMaterials[i] != null)
            {
                // Each material uses the property name at its own index, so targetProprotyNames
                // needs at least as many entries as targetMaterials.
                targetMaterials[i].SetTexture(targetProprotyNames[i], cubemap);
            }
        }
        return cubemap;
    }
}
