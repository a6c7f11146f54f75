namespace HauntedHouseRide.Rendering
{
    /// <summary>
    /// A mesh kept by name in MeshManager. The renderer that draws meshes is not part of this code.
    /// </summary>
    class Mesh
    {
    }
}
