// Stand-in for the string decoder and its encoded string resource. The obfuscated build
// carried the program's strings encoded; these sources do not, and the strings stay hidden,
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

namespace A
{
    public static class ce89dc2e5d22ee21d91be1e583df98bbb
    {
        public static string c717a207fa3225ac07e67151edcfbb26c(int id)
        {
            return DOCXMigrator.EncodedStrings.Decode(id);
        }
    }
}
