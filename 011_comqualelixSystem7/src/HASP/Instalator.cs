/*
 * Holds cached Hardlock HASP data with a flag marking it as initialised, and lists the kinds of
 * stored resources.
 */
using Hardlock;
using com.qualelix.System7.HASP;


namespace com.qualelix.System7.HASP
{
    public struct THaspDataCache
    {
        public Hardlock.HaspData Data;
        public bool Zainicjowano;
    }
}

namespace com.qualelix.System7.Narzedzia
{
    public enum StorageType
    {
        Receptura, PlikSurowcow, ElementProjektowy, Model3d, Tekstura
    }
}
