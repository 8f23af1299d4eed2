// Types the converter's pieces use but the repo does not hold; written from their callers.
using System.Collections;
using System.Drawing;

namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    /// <summary>
    /// Static takes 1 implicitly after Normal = 0, so a member inserted between them would shift
    /// its value.
    /// </summary>
    public enum enumCustomAnimationBehavior
    {
        Normal = 0,
        Static
    }

    // Text frame orientation as ShapeMgmt.TextFrameOrientation gives it (Office's MsoTextOrientation values), under each name the pieces use
    // (TextFrameOritation, enmorienation, MsoTextOrientation).
    public enum TextFrameOritation
    {
        /// <summary>
        /// Several names share one value, so Enum.ToString or GetName on a value may return any
        /// alias. For example, 2 may print as UPWARD, other270 or msoTextOrientationUpward, and a
        /// switch cannot list two aliases as separate cases.
        /// </summary>
        UPWARD = 2, DOWNWARD = 3, VERTICAL_FAR_EAST = 4, FAR_EAST_VERTICAL = 4, VERTICAL = 5,
        other270 = 2, other90 = 3, verticalText = 5, other180 = 6,
        msoTextOrientationUpward = 2, msoTextOrientationDownward = 3, msoTextOrientationVerticalFarEast = 4, msoTextOrientationVertical270 = 7
    }

    // Paragraph bullet type as ShapeMgmt.get_ParagraphBulletType gives it.
    public enum BULLET_TYPE
    {
        msoBulletNone = 0
    }

    // Custom animation text level as CustomAnimDocReader.GetAnimateText gives it.
    public enum CA_EFFECTS_LEVEL
    {
        LETTERBYLETTER_CA_EFFECT = 1
    }

    public delegate void ElementProcessing(string message);
    public delegate void ShapeProcessing(int index);

    /// <summary>
    /// Width and height follow the top-left corner; they are not right and bottom.
    /// </summary>
    public struct Rect
    {
        public int left;
        public int top;
        public int width;
        public int height;
    }

    public class SlideBackgroundInfo
    {
        public enumSlideBackgroundType m_enmBackgroundType;
        public Color m_theColor;
        public string m_sBackgroundImageFileName;
    }

    // One placed piece (word, letter, bullet, picture) of a paragraph.
    public struct structBlockNodeInfo
    {
        public string left;
        public string top;
        public string index;
        public string id;
        public string type;
        public string text;
        public string m_sSpriteID;
        public int m_iParagraphIndex;
        public int m_iLineIndex;
        public int m_iWordIndex;
        public int m_iCharHeight;
        public int m_iCharWidth;
        public int m_iWordWidth;
        public int m_iLastWord;

        /// <summary>
        /// Sets only the six strings, so the int fields keep their values; called on a copy of this
        /// struct, the change does not reach the original.
        /// </summary>
        public void SetBlockInfo(string sLeft, string sTop, string sIndex, string sID, string sType, string sText)
        {
            left = sLeft;
            top = sTop;
            index = sIndex;
            id = sID;
            type = sType;
            text = sText;
        }
    }

    // A shape's paragraphs (position, size, corners) and the pieces placed in each, read back by paragraph index.
    public class ShapeParagraphsManip
    {
        private class ParagraphNode
        {
            public int width, height, left, top;
            public int[] corners;
            public ArrayList blocks = new ArrayList();
        }

        /// <summary>
        /// Keyed by paragraph index, so indexes may skip numbers, and reusing an index replaces the
        /// earlier paragraph.
        /// </summary>
        private SortedList m_paragraphs = new SortedList();
        private ParagraphNode m_lastCreated;
        private int m_iCurrentParagraphIndex;

        /// <summary>
        /// Clears all paragraphs and the last-created pointer so a new shape starts empty.
        /// </summary>
        public void CreateShapeParagraphsXML()
        {
            m_paragraphs.Clear();
            m_lastCreated = null;
        }

        public void CreateParagraphNode(int iParaIndex, int iWidth, int iHeight, int iLeft, int iTop)
        {
            m_lastCreated = new ParagraphNode { width = iWidth, height = iHeight, left = iLeft, top = iTop };
            m_paragraphs[iParaIndex] = m_lastCreated;
        }

        /// <summary>
        /// The position is taken from the first corner, and all four corners are stored in order,
        /// x1, y1 through x4, y4.
        /// </summary>
        public void CreateParagraphNode(int iParaIndex, int iWidth, int iHeight, int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4)
        {
            CreateParagraphNode(iParaIndex, iWidth, iHeight, x1, y1);
            m_lastCreated.corners = new int[] { x1, y1, x2, y2, x3, y3, x4, y4 };
        }

        public void CreateParagraphNode(int iParaIndex, int iWidth, int iHeight, int iRotatedLeft, int iRotatedTop, int iRotatedWidth, int iRotatedHeight, int iRotatedAngle,
            int iRotatedLeft90, int iRotatedTop90, int iRotatedWidth90, int iRotatedHeight90, int iRotatedAngle90)
        {
            CreateParagraphNode(iParaIndex, iWidth, iHeight, iRotatedLeft, iRotatedTop);
        }

        /// <summary>
        /// A block created before any paragraph is dropped. Otherwise it joins the latest paragraph
        /// created, whatever its index, so creating paragraph 3 then 1 sends later blocks to 1.
        /// </summary>
        public void CreateBlockNode(structBlockNodeInfo blockInfo)
        {
            if (m_lastCreated != null)
                m_lastCreated.blocks.Add(blockInfo);
        }

        /// <summary>
        /// Readers may also set CurrentParagraphIndex directly; index 0 holds a paragraph only if
        /// one was created with that index.
        /// </summary>
        public void InitDocReading()
        {
            m_iCurrentParagraphIndex = 0;
        }

        /// <summary>
        /// Counts paragraphs, not the highest index: with paragraphs 1 and 3 it returns 2, and
        /// index 2 reads as an empty paragraph.
        /// </summary>
        public int GetParagraphsCount()
        {
            return m_paragraphs.Count;
        }

        public int CurrentParagraphIndex
        {
            get { return m_iCurrentParagraphIndex; }
            set { m_iCurrentParagraphIndex = value; }
        }

        /// <summary>
        /// The non-generic SortedList indexer returns null for a missing key, so an unused index
        /// gives null rather than throwing.
        /// </summary>
        private ParagraphNode Current
        {
            get { return (ParagraphNode)m_paragraphs[m_iCurrentParagraphIndex]; }
        }

        public int GetBlockNodesCountInCurrentPara()
        {
            return Current == null ? 0 : Current.blocks.Count;
        }

        // iIndex counts from 1.
        public structBlockNodeInfo GetBlockNodeInfo(int iIndex)
        {
            // Throws NullReferenceException when no paragraph has the current index, and
            // ArgumentOutOfRangeException outside 1 to the block count; unboxing hands back a
            // copy.
            return (structBlockNodeInfo)Current.blocks[iIndex - 1];
        }

        public void GetParagraphPosition(ref int left, ref int top)
        {
            // With no paragraph at the index, the ref arguments keep the caller's values.
            if (Current == null) return;
            left = Current.left;
            top = Current.top;
        }

        public void GetParagraphSize(ref int width, ref int height)
        {
            if (Current == null) return;
            width = Current.width;
            height = Current.height;
        }
    }
}
