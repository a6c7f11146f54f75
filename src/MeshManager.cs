/*
 * Keeps one shared registry that maps names to Mesh objects, created lazily the first time
 * Instance is read. Callers register each mesh once under a unique name with AddMesh and later
 * fetch it by name, using HasMesh to check first because GetMesh throws on an unknown name.
 */
using System;
using System.Collections.Generic;
using HauntedHouseRide.Rendering;
using System.Linq;

namespace HauntedHouseRide.Manager
{
    class MeshManager
    {
        private static MeshManager instance;
        public static MeshManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MeshManager();
                }
                return instance;
            }
        }

        // Bank of all the meshes
        private Dictionary<string, Mesh> meshCollection = new Dictionary<string, Mesh>();

        private MeshManager() { }

        public void AddMesh(string name, Mesh m)
        {
            // A duplicate name throws instead of overwriting, so the first mesh registered under a
            // name is kept.
            if (meshCollection.ContainsKey(name))
            {
                throw new Exception("ERROR: MeshManager.AddMesh:\n\t" + name + ", already exists");
            }
            meshCollection.Add(name, m);
        }

        public Mesh GetMesh(string name)
        {
            if (!meshCollection.ContainsKey(name))
            {
                throw new Exception("ERROR: MeshManager.GetMesh:\n\t" + name + ", does not exists");
            }
            return meshCollection[name];
        }

        public bool HasMesh(string name)
        {
            return meshCollection.ContainsKey(name);
        }

        // Get all meshes
        public List<Mesh> GetAllMeshes()
        {
            // ToList builds a new list, so adding to or removing from the result leaves the
            // registry unchanged.
            return meshCollection.Values.ToList();
        }
    }
}
