// Stand-in for the string decoder and its encoded string resource. The program keeps its
// strings encoded in a resource that these sources do not carry, and the strings stay hidden,
// so every id gives a placeholder made from the id alone.
namespace DOCXMigrator
{
    public static class EncodedStrings
    {
        public static string Decode(int id)
        {
            return "#" + id;
        }
    }
}
