/*
 * Holds three static strings read once from StringTable before first use; MemoryStreamFormat uses
 * the same entry that TrySaveClipboardData reads.
 */
namespace AnimationConversion
{
    class ResourceKeys
    {
        public static readonly string MemoryStreamFormat = StringTable.ReadEncodedString(10992);
        public static readonly string PrimaryKey = StringTable.ReadEncodedString(101433);
        public static readonly string SecondaryKey = StringTable.ReadEncodedString(101496);

        public ResourceKeys()
        {
        }
    }
}
