/*
 * Caches exported master and layout slide XML by name. The indexer creates a SlideDocument on a
 * name's first lookup and returns that same object afterwards. A SlideDocument loads
 * <PathToMasters>/<name>.xml only if the file exists and opens.
 */
using System.Collections.Generic;
using System.IO;

namespace AnimationConversion
{
    /// <summary>
    /// The slide XML of masters and layouts already exported, kept in PathToMasters by name.
    /// </summary>
    public class MasterSlideCache
    {
        private readonly Dictionary<string, SlideDocument> documents = new Dictionary<string, SlideDocument>();

        public string PathToMasters { get; set; }

        public SlideDocument this[string name]
        {
            get
            {
                SlideDocument document;
                // A name looked up while PathToMasters is null is cached without an export, and it
                // stays that way until Reset, even if the path is set later.
                if (!documents.TryGetValue(name, out document))
                {
                    document = new SlideDocument(name, PathToMasters == null ? null : Path.Combine(PathToMasters, name + ".xml"));
                    documents[name] = document;
                }
                return document;
            }
        }

        public void Reset()
        {
            documents.Clear();
        }
    }

    /// <summary>
    /// One exported master or layout slide XML.
    /// </summary>
    public class SlideDocument
    {
        private readonly string name;
        private readonly ZendaVik.TelneRex.Slide slide;

        public SlideDocument(string name, string path)
        {
            this.name = name;
            if (path != null && File.Exists(path))
            {
                slide = new ZendaVik.TelneRex.Slide();
                // A file that fails to open leaves slide null, so HasExport returns false.
                if (!slide.Open(path)) slide = null;
            }
        }

        public bool HasExport()
        {
            return slide != null;
        }

        public bool HasTextShape(ulong shapeId)
        {
            ZendaVik.TelneRex.Shape shape = slide == null ? null : slide.Shapes[shapeId.ToString()];
            return shape != null && shape.TextFrame != null && shape.TextFrame.TextRange.Paragraphs.Count > 0;
        }

        public string GetLayoutFileName(int layoutIndex)
        {
            // For example, "dpptget_Master1" with index 3 gives "Master13".
            return name.Replace("dpptget_", "") + layoutIndex;
        }
    }
}
