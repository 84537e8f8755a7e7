/*
 * Spine runtime enums for attachment, blend mode and texture wrap, plus interfaces for loading
 * textures per atlas page and applying timelines to a skeleton.
 */
namespace Spine
{
    public enum AttachmentType
    {
        region,
        boundingbox,
        mesh,
        skinnedmesh
    }

    public enum BlendMode
    {
        normal,
        additive,
        multiply,
        screen
    }

    public enum TextureWrap
    {
        MirroredRepeat,
        ClampToEdge,
        Repeat
    }

    public interface TextureLoader
    {
        /// <summary>
        /// Load takes an atlas page and a path, and Unload receives the texture as a plain object.
        /// </summary>
        void Load(AtlasPage page, string path);

        void Unload(object texture);
    }

    public interface Timeline
    {
        /// <summary>
        /// Apply poses the skeleton at time, uses lastTime to collect events into the events list,
        /// and weights the applied pose by alpha.
        /// </summary>
        void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha);
    }
}
