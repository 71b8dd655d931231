// Stand-in for the library's hidden string table, which the source does not hold.
// It decodes nothing and holds no text: Get returns null for every index.
namespace Quavarel.HardLock
{
    internal static class ProtectedStrings
    {
        public static string Get(int index)
        {
            return null;
        }
    }
}
