/*
 * LMSCourseItemDetails normalizes settings as they are assigned: max time goes through SCORMHelper
 * and is blanked when zero, and mastery score is parsed, capped at 100 and truncated to three
 * decimals. LMSCourseItem keeps its own copy of these details, along with a file zipper and a main
 * resource path.
 */
using ZendaVik.PowerFlashPointSDK.Zipper;

namespace ZendaVik.PowerFlashPointSDK.LMSsupport
{
    /// <summary>
    /// Course Items Details
    /// </summary>
    public class LMSCourseItemDetails
    {
        public PreRequisites preRequisites;
        private string m_MaxTimeAllowed=string.Empty;
        private string m_LessonTitle = "";
        private string m_MasteryScore = "0";

        /// <summary>
        /// Max time to spend on a course
        /// </summary>
        public string MaxTimeAllowed
        {
            get { return m_MaxTimeAllowed; }
            set 
            { 
                m_MaxTimeAllowed = SCORMHelper.ConvertStringToCMITimeSpan(value);
                // A zero time span is stored as empty, the same as the default.
                if (SCORMHelper.IsTimeZero(m_MaxTimeAllowed))
                {
                    m_MaxTimeAllowed = string.Empty;
                }
            }
        }

        /// <summary>
        /// Lesson title
        /// </summary>
        public string LessonTitle
        {
            get { return m_LessonTitle; }
            set { m_LessonTitle = value; }
        }

        /// <summary>
        /// Mastery Score
        /// </summary>
        public string MasteryScore
        {
            get { return m_MasteryScore; }
            set
            {
                // Input that fails to parse falls back to 0.
                float score = 0;
                try
                {
                    score = float.Parse(value);
                }
                catch
                {
                    score = 0;
                }
                score = (score > 100) ? (float)100.0:score;
                // Truncates to three decimals, for example 12.34567 becomes 12345.67, then 12345,
                // then 12.345.
                score = (int)(score * 1000) / 1000f;
                m_MasteryScore = score.ToString();
            }
        }

        public object Clone()
        {
            // The copy is shallow, so preRequisites still points to the same object as the source.
            return this.MemberwiseClone();
        }
    }

    public class LMSCourseItem
    {
        public LMSCourseItemDetails details;
        public string mainResTargetPath;
        public PFPFileZipper fileZipper = new PFPFileZipper();

        public LMSCourseItem(LMSCourseItemDetails itemDetails)
        {
            // Copying lets the caller change its details object later without changing this item's
            // string fields.
            details  = (LMSCourseItemDetails)itemDetails.Clone();
        }
    }
    
}
