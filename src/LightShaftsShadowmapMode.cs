public enum LightShaftsShadowmapMode
{
    Dynamic,
    Static,
};
