namespace VelriRex.Badging.Badging3000
{
    /// <summary>The badge images, numbered as their ImageTypeID (0 the photo, 1 the signature).</summary>
    public enum ImageType
    {
        Photo = 0,
        Signature = 1
    }

    /// <summary>The image control's editing tools that the photo menu offers.</summary>
    public enum ImageEnhanceType
    {
        RedEyeRemoval,
        Crop,
        FindFaceCrop,
        FindFaceSettings,
        AdjustByExample,
        EffectsByExample,
        VignetteUI
    }
}
