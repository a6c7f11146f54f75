/*
 * Checks MeshManager's shared instance: meshes are stored and fetched by name as the same object,
 * and taken or unknown names throw.
 */
using System;
using HauntedHouseRide.Manager;
using HauntedHouseRide.Rendering;
using Xunit;

public class MeshManagerTests
{
    [Fact]
    public void StoresMeshesByName()
    {
        var bank = MeshManager.Instance;
        var mesh = new Mesh();
        bank.AddMesh("ghost", mesh);
        Assert.True(bank.HasMesh("ghost"));
        Assert.Same(mesh, bank.GetMesh("ghost"));
        var all = bank.GetAllMeshes();
        Assert.Contains(mesh, all);
        // Clearing the returned collection must leave the manager's own meshes untouched.
        all.Clear();
        Assert.Contains(mesh, bank.GetAllMeshes());
    }

    [Fact]
    public void DuplicateAndUnknownNamesThrow()
    {
        var bank = MeshManager.Instance;
        var first = new Mesh();
        bank.AddMesh("coffin", first);
        // Assert.Throws needs the exact type: a plain Exception, not a subclass.
        Assert.Throws<Exception>(() => bank.AddMesh("coffin", new Mesh()));
        Assert.Same(first, bank.GetMesh("coffin"));
        Assert.False(bank.HasMesh("bat"));
        Assert.Throws<Exception>(() => bank.GetMesh("bat"));
    }
}
