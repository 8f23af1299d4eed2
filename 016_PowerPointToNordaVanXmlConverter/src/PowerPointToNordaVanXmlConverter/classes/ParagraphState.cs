/*
 * Holds one paragraph's indent level, first and last flags, and three spacings, each paired with a
 * flag saying whether it is measured in lines. The spacings can only be set through the Set
 * methods, so a value and its flag always change together.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    /// <summary>
    /// Indent and spacing of one paragraph, as PowerPointHandler.ApplyParagraphFormat reads them.
    /// </summary>
    internal class ParagraphState
    {
        public int IndentLevel { get; set; }
        public bool FirstPara { get; set; }
        public bool LastPara { get; set; }
        public float SpaceBefore { get; private set; }
        public float SpaceAfter { get; private set; }
        public float SpaceWithin { get; private set; }
        public bool SpaceBeforeInLines { get; private set; }
        public bool SpaceAfterInLines { get; private set; }
        public bool SpaceWithinInLines { get; private set; }

        public void SetSpaceBefore(float space, bool inLines) { SpaceBefore = space; SpaceBeforeInLines = inLines; }
        public void SetSpaceAfter(float space, bool inLines) { SpaceAfter = space; SpaceAfterInLines = inLines; }
        public void SetSpaceWithin(float space, bool inLines) { SpaceWithin = space; SpaceWithinInLines = inLines; }
    }
}
