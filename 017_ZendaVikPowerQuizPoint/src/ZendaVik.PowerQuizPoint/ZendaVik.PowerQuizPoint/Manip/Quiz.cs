using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ZendaVik.PowerQuizPoint.Common;
using PPT = Microsoft.Office.Interop.PowerPoint;
using System.Globalization;
using Microsoft.Win32;
using PqpQuestionType = ZendaVik.TelneRex.Quiz.PqpQuestionType;
using PqpQuestionShape = ZendaVik.TelneRex.Quiz.PqpShapeType;
using System.Threading;
using System.Collections;
using System.Text.RegularExpressions;


namespace ZendaVik.PowerQuizPoint.Manip
{
    struct ShapeMatchSeQuence
    {
        private string m_LeftShapeName;
        private string m_RightShapeName;
        private float m_flShapeTop;
        private int m_iNodeIndex;
        private int m_iCorrectAnswer;
        private string m_sId;

        public ShapeMatchSeQuence(float shape_top, string left, string right, int index, string id, int correct_answer)
        {
            m_flShapeTop = shape_top;
            m_RightShapeName = right;
            m_LeftShapeName = left;
            m_iNodeIndex = index;
            m_iCorrectAnswer = correct_answer;
            m_sId = id;
        }

        public float Top
        {
            get { return m_flShapeTop; }
        }

        public string LeftShapeName
        {
            get { return m_LeftShapeName; }
        }

        public string RightShapeName
        {
            get { return m_RightShapeName; }
        }

        public int NodeIndex
        {
            get { return m_iNodeIndex; }
        }

        public int CorrectAnswer
        {
            get { return m_iCorrectAnswer; }
        }

        public string Id
        {
            get { return m_sId; }
        }
    }

    /// <summary>
    /// This class encapsulates PowerPoint Presentation
    /// </summary>
    public class PQP_Presentation
    {
        /// <summary>
        /// Questions will be added to this object, as soon as they are getting converted.
        /// </summary>
        public delegate void ConversionHandler(string iQuestionId);

        public static event ConversionHandler onQuestionConverted;

        private static object m_QuestionSlideLock = new object();
        private static object m_CorrectSlideLock = new object();
        private static object m_WrongSlideLock = new object();
        private static object m_globalLock = new object();
        private static int MAX_TRY_COUNT = 20;
        private static int _mITotalQuestions = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        public PQP_Presentation()
        {
        }

        // Mono lacks Marshal.GetActiveObject: PowerPoint is single-instance, so a new Application is the running one.
        static PPT.Application GetActivePowerPoint()
        {
            try { return (PPT.Application)Marshal.GetActiveObject("PowerPoint.Application"); }
            catch (NotImplementedException) { return new PPT.Application(); }
        }

        private static Microsoft.Office.Interop.PowerPoint.Shape GetShapeFromGroupItem(Microsoft.Office.Interop.PowerPoint.Shape groupedShape, string innerShapeName)
        {
            int iShapeCount;
            Microsoft.Office.Interop.PowerPoint.Shape tmpShape;

            tmpShape = null;
            iShapeCount = groupedShape.GroupItems.Count;
            for (int i = 1; i <= iShapeCount; i++)
            {
                if (groupedShape.GroupItems[i].Name == innerShapeName)
                {
                    tmpShape = groupedShape.GroupItems[i];
                    break;
                }
            }
            return tmpShape;
        }

        /// <summary>
        /// Resets hyperlink of related quiz qestion
        /// </summary>
        static void ResetHyperlinkAndQuestionIndex(Object obj)
        {
            PPT.Application pptApplication = null;
            PPT.Presentation pptPresentation = null;
            PQP_QuestionInfo QuestionInfo = (PQP_QuestionInfo)obj;

            try
            {
                // Test whether PowerPoint is running.
                pptApplication = GetActivePowerPoint();
                try
                {
                    pptPresentation = pptApplication.Presentations[QuestionInfo.PresentationName] as PPT.Presentation;
                }
                catch
                {
                    pptPresentation = pptApplication.ActivePresentation;
                }
                PPT.Slide currentQuestionSlide = pptPresentation.Slides[QuestionInfo.Id + "QSlide"];

                int iLostQuestionSlideConst = 1;
                if (QuestionInfo.Settings.Quiz.QuickResultOnEachSubmit)
                    iLostQuestionSlideConst = 3;
                // Set question index
                try
                {
                    currentQuestionSlide.Shapes["QuestionIndex"].TextFrame.TextRange.Text = QuestionInfo.QuestionIndex.ToString() + "/" + _mITotalQuestions.ToString();
                    currentQuestionSlide.Shapes["QuestionIndex"].Visible = ((QuestionInfo.Settings.Quiz.ShowQuestionIndex) ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                }
                catch { }

                // left link
                PPT.Slide leftSlide;
                PPT.Hyperlink leftHypLink;
                try
                {
                    leftSlide = pptPresentation.Slides[Math.Abs(currentQuestionSlide.SlideIndex - iLostQuestionSlideConst)];
                    leftHypLink = currentQuestionSlide.Shapes["Back"].ActionSettings[PPT.PpMouseActivation.ppMouseClick].Hyperlink;
                    leftHypLink.Address = null;
                    leftHypLink.SubAddress = leftSlide.SlideID.ToString() + "," + leftSlide.SlideIndex.ToString() + "," + leftSlide.Name;
                }
                catch { }

                // right link
                PPT.Slide rightSlide;
                PPT.Hyperlink rightHypLink;
                try
                {
                    rightSlide = pptPresentation.Slides[currentQuestionSlide.SlideIndex + iLostQuestionSlideConst];
                    rightHypLink = currentQuestionSlide.Shapes["Next"].ActionSettings[PPT.PpMouseActivation.ppMouseClick].Hyperlink;
                    rightHypLink.Address = null;
                    rightHypLink.SubAddress = rightSlide.SlideID.ToString() + "," + rightSlide.SlideIndex.ToString() + "," + rightSlide.Name;
                }
                catch { }

                // Hyperlinks in the Correct slide
                if (QuestionInfo.Settings.Quiz.QuickResultOnEachSubmit)
                {
                    PPT.Slide correctSlide = pptPresentation.Slides[QuestionInfo.Id + "CSlide"];
                    try
                    {
                        PPT.Slide preferLeftTargetSlide = pptPresentation.Slides[correctSlide.SlideIndex - 1];
                        PPT.Hyperlink preferLeftHypLink = correctSlide.Shapes["Back"].ActionSettings[PPT.PpMouseActivation.ppMouseClick].Hyperlink;
                        preferLeftHypLink.Address = null;
                        preferLeftHypLink.SubAddress = preferLeftTargetSlide.SlideID.ToString() + "," + preferLeftTargetSlide.SlideIndex.ToString() + "," + preferLeftTargetSlide.Name;
                    }
                    catch { }

                    try
                    {
                        PPT.Slide preferRightTargetSlide = pptPresentation.Slides[correctSlide.SlideIndex + 2];
                        PPT.Hyperlink preferLeftHypLink = correctSlide.Shapes["Next"].ActionSettings[PPT.PpMouseActivation.ppMouseClick].Hyperlink;
                        preferLeftHypLink.Address = null;
                        preferLeftHypLink.SubAddress = preferRightTargetSlide.SlideID.ToString() + "," + preferRightTargetSlide.SlideIndex.ToString() + "," + preferRightTargetSlide.Name;
                    }
                    catch { }
                }

                // Hyperlinks in the Wrong slide
                if (QuestionInfo.Settings.Quiz.QuickResultOnEachSubmit)
                {
                    PPT.Slide wrongSlide = pptPresentation.Slides[QuestionInfo.Id + "WSlide"];
                    try
                    {
                        PPT.Slide preferLeftTargetSlide = pptPresentation.Slides[wrongSlide.SlideIndex - 2];
                        PPT.Hyperlink preferLeftHypLink = wrongSlide.Shapes["Back"].ActionSettings[PPT.PpMouseActivation.ppMouseClick].Hyperlink;
                        preferLeftHypLink.Address = null;
                        preferLeftHypLink.SubAddress = preferLeftTargetSlide.SlideID.ToString() + "," + preferLeftTargetSlide.SlideIndex.ToString() + "," + preferLeftTargetSlide.Name;
                    }
                    catch { }

                    try
                    {
                        PPT.Slide preferRightTargetSlide = pptPresentation.Slides[wrongSlide.SlideIndex + 1];
                        PPT.Hyperlink preferLeftHypLink = wrongSlide.Shapes["Next"].ActionSettings[PPT.PpMouseActivation.ppMouseClick].Hyperlink;
                        preferLeftHypLink.Address = null;
                        preferLeftHypLink.SubAddress = preferRightTargetSlide.SlideID.ToString() + "," + preferRightTargetSlide.SlideIndex.ToString() + "," + preferRightTargetSlide.Name;
                    }
                    catch { }
                }
            }
            catch { }
            finally
            {
                QuestionInfo.SetManulalEvent();
            }
        }

        /// <summary>
        /// Inserts slide from given file
        /// </summary>
        static void InsertSlideFromFile(int IndexTo, int IndexFrom, string sExistingFileName, string sNewSlideName, string sPresentationName)
        {
            PPT.Application pptApplication = null;
            PPT.Presentation pptPresentation = null;
            try
            {
                // Test whether PowerPoint is running.
                pptApplication = GetActivePowerPoint();

                try
                {
                    pptPresentation = pptApplication.Presentations[sPresentationName] as PPT.Presentation;
                }
                catch
                {
                    pptPresentation = pptApplication.ActivePresentation;
                }

                pptPresentation.Slides.InsertFromFile(sExistingFileName, IndexTo, IndexFrom, IndexFrom);

                if (null != sNewSlideName)
                {
                    pptPresentation.Slides[IndexTo + 1].Name = sNewSlideName;
                }
            }
            catch
            {
                throw new PqpQuizException("PQP Layout insert from file failure.");
            }
        }

        /// <summary>
        /// Checks if a slide given slide in the presentation is exist
        /// </summary>
        static bool SlideExist(string sSlideName, string sPresentationName)
        {
            PPT.Application pptApplication = null;
            PPT.Presentation pptPresentation = null;

            try
            {
                // Test whether PowerPoint is running.
                pptApplication = GetActivePowerPoint();
                try
                {
                    pptPresentation = pptApplication.Presentations[sPresentationName] as PPT.Presentation;
                }
                catch
                {
                    pptPresentation = pptApplication.ActivePresentation;
                }
                string t = pptPresentation.Slides[sSlideName].Name;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Copies a shape from certain slide to another slide.
        /// </summary>
        static void InsertShape(string sShapeName, string sSlideNameFrom, string sSlideNameTo, string sPresentationName)
        {
            PPT.Application pptApplication = null;
            PPT.Presentation pptPresentation = null;

            try
            {
                // Test whether PowerPoint is running.
                pptApplication = GetActivePowerPoint();

                try
                {
                    pptPresentation = pptApplication.Presentations[sPresentationName] as PPT.Presentation;
                }
                catch
                {
                    pptPresentation = pptApplication.ActivePresentation;
                }

                pptPresentation.Slides[sSlideNameFrom].Shapes[sShapeName].Copy();
                pptPresentation.Slides[sSlideNameTo].Shapes.Paste();
            }
            catch { }
        }

        /// <summary>
        /// Deletes all the slides in the active presentation.
        /// </summary>
        static public void DeleteAllSlides(string sPresentationName)
        {
            try
            {
                PPT.Application ReffPptApplication = GetActivePowerPoint();
                PPT.Presentation ReffPptPresentation;
                try
                {
                    ReffPptPresentation = ReffPptApplication.Presentations[sPresentationName] as PPT.Presentation;
                }
                catch
                {
                    ReffPptPresentation = ReffPptApplication.ActivePresentation;
                }

                while (ReffPptPresentation.Slides.Count > 0)
                {
                    ((PPT.Slide)ReffPptPresentation.Slides[1]).Delete();
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks the given presentation is PQP Quiz presentation or not.
        /// </summary>
        static public bool IsItPQP_QuizPresentation(string sPresentationName)
        {
            PPT.Application pptApplication = null;
            PPT.Presentation pptPresentation = null;
            bool ret;
            try
            {
                // Test whether PowerPoint is running.
                pptApplication = GetActivePowerPoint();

                try
                {
                    pptPresentation = pptApplication.Presentations[sPresentationName] as PPT.Presentation;
                }
                catch
                {
                    pptPresentation = pptApplication.ActivePresentation;
                }
                if (String.Compare(pptPresentation.Tags["PQP_PRESENTATION"].ToString(), true.ToString(), true) == 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }

            }
            catch
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Adds PQP Tags to presentation for further use.
        /// </summary>
        static public void ConvertToMelnevikQuiz(PQP_QuizSettings Settings, string sPresentationName)
        {
            UseDefaultSettingsIfNecessary(ref Settings);

            PqpGneralFunctions.CreatePQPLayOutAtTemp(Settings.Template.PQPLayout);

            CreateOrUpdateStartSlide(Settings, sPresentationName);
            ApplyDesign(Settings.Template.Design, sPresentationName);
            SetPQPTags(Settings, sPresentationName);
        }

        public static void UseDefaultSettingsIfNecessary(ref PQP_QuizSettings Settings)
        {
            float ver = GetVersion();
            string strTplFilePath = System.IO.Path.GetDirectoryName(Settings.Template.PQPLayout);
            bool bTplNotAllowed = false;
            if (ver < 12)
            {

                bTplNotAllowed = true;

                QuizTemplateListFor2003 objQuizTemplateListFor2003 = new QuizTemplateListFor2003();
                objQuizTemplateListFor2003.Open(System.IO.Path.Combine(strTplFilePath, "TplListFor2003.xml"));
                foreach (Tpl tplItem in objQuizTemplateListFor2003)
                {
                    if (tplItem.Name ==
                        System.IO.Path.GetFileNameWithoutExtension(Settings.Template.PQPLayout))
                    {
                        bTplNotAllowed = false;
                        break;
                    }
                }

            }

            if (!File.Exists(Settings.Template.PQPLayout) || bTplNotAllowed)
                Settings.Template.PQPLayout = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Settings.Template.PQPLayout), "General.dat");
            if (!File.Exists(Settings.Template.Design))
                Settings.Template.Design = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Settings.Template.Design), "General.pot");
        }

        /// <summary>
        /// Reorders the quiz slides and restores their scripts and hyperlinks.
        /// </summary>
        static public void RepairQuiz(string sPresentationName, _PQP_Quiz Quiz)
        {
            PPT.Application ReffPptApplication = null;
            PPT.Presentation ReffPptPresentation = null;

            int currentSLideIndex = 1;
            int NextIndex = 1;
            string currentQuestion = null;
            PQP_QuizSettings Settings = null;

            int MaxScore = 0;
            int questionCount = 0;
            List<string> IdList = new List<string>();
            try
            {
                ReffPptApplication = GetActivePowerPoint();

                try
                {
                    ReffPptPresentation = ReffPptApplication.Presentations[sPresentationName] as PPT.Presentation;
                }
                catch
                {
                    ReffPptPresentation = ReffPptApplication.ActivePresentation;
                }

                ReffPptPresentation.Slides["SlideStart"].MoveTo(NextIndex++);

                if (null == Quiz)
                {
                    bool isFilled = false;

                    if (!isFilled)
                    {
                        // Set quiz settings. First entry.
                        string sSettings = ReffPptPresentation.Tags["PQP_SETTINGS"].ToString();
                        if (null != sSettings && 0 < sSettings.Length)
                        {
                            XmlSerializer mySerializer = new XmlSerializer(typeof(PQP_QuizSettings));
                            StringReader strRdr = new StringReader(sSettings);
                            Settings = (PQP_QuizSettings)mySerializer.Deserialize(strRdr);
                            isFilled = true;
                        }
                    }

                    IEnumerator e = ReffPptPresentation.Slides.GetEnumerator();
                    while (e.MoveNext())
                    {
                        PPT.Slide EnumeratorSlide = (PPT.Slide)e.Current;
                        PQP_QuizQuestionAnswers Answers = new PQP_QuizQuestionAnswers();

                        currentSLideIndex = NextIndex;

                        string sIsQuestionSlide = ((PPT.Slide)EnumeratorSlide).Tags["PQP_QUESTIONSLIDE"].ToString();
                        if (sIsQuestionSlide == true.ToString())
                        {
                            currentQuestion = ((PPT.Slide)EnumeratorSlide).Tags["PQP_QUESTION_ID"].ToString();
                            try
                            {
                                MaxScore += int.Parse(((PPT.Slide)EnumeratorSlide).Tags["PQP_QUESTIONSCORE"].ToString());

                                if (!isFilled)
                                {
                                    string sSettings = ((PPT.Slide)EnumeratorSlide).Tags["PQP_SETTINGS"].ToString();
                                    if (null != sSettings && 0 < sSettings.Length)
                                    {
                                        XmlSerializer mySerializer = new XmlSerializer(typeof(PQP_QuizSettings));
                                        StringReader strRdr = new StringReader(sSettings);
                                        Settings = (PQP_QuizSettings)mySerializer.Deserialize(strRdr);
                                        isFilled = true;
                                    }
                                }


                                ReffPptPresentation.Slides[currentQuestion + "QSlide"].MoveTo(NextIndex++);
                                if (null != Settings && Settings.Quiz.QuickResultOnEachSubmit)
                                {
                                    ReffPptPresentation.Slides[currentQuestion + "CSlide"].MoveTo(NextIndex++);
                                    ReffPptPresentation.Slides[currentQuestion + "WSlide"].MoveTo(NextIndex++);
                                }

                                // Create question Id list
                                IdList.Add(currentQuestion);

                                string sAnswers = ((PPT.Slide)EnumeratorSlide).Tags["PQP_ANSWERS"].ToString();
                                if (null != sAnswers && 0 < sAnswers.Length)
                                {
                                    XmlSerializer mySerializer = new XmlSerializer(typeof(PQP_QuizQuestionAnswers));
                                    StringReader strRdr = new StringReader(sAnswers);
                                    Answers = (PQP_QuizQuestionAnswers)mySerializer.Deserialize(strRdr);
                                }

                                PqpQuestionType type = ((PqpQuestionType)Enum.Parse(typeof(PqpQuestionType), ((PPT.Slide)EnumeratorSlide).Tags["PQP_QUESTIONTYPE"].ToString()));
                                if (PqpQuestionType.Sequence == type || PqpQuestionType.Matching == type)
                                {
                                    List<ShapeMatchSeQuence> shapes = new List<ShapeMatchSeQuence>();
                                    for (int i = 0; i < Answers.Count; i++)
                                    {
                                        PQP_QuizQuestionAnswer Answer = Answers[i];
                                        string sShpLeftName = "AnsGroupLeft" + Answer.Id;
                                        string sShpRighttName = "AnsGroupRight" + Answer.Id;
                                        try
                                        {
                                            if (PqpQuestionType.Sequence == type)
                                            {
                                                PPT.Shape rightShp = (PPT.Shape)((PPT.Slide)EnumeratorSlide).Shapes[sShpRighttName];
                                                shapes.Add(new ShapeMatchSeQuence(rightShp.Top, null, rightShp.Name, i, Answer.Id, i));
                                            }
                                            else if (PqpQuestionType.Matching == type)
                                            {
                                                PPT.Shape pptShpLeft = (PPT.Shape)((PPT.Slide)EnumeratorSlide).Shapes[sShpLeftName];
                                                PPT.Shape pptShpRight = (PPT.Shape)((PPT.Slide)EnumeratorSlide).Shapes[sShpRighttName];
                                                shapes.Add(new ShapeMatchSeQuence(pptShpLeft.Top, pptShpLeft.Name, pptShpRight.Name, i, Answer.Id, i));
                                            }
                                        }
                                        catch { }

                                    }

                                    shapes.Sort(delegate(ShapeMatchSeQuence shp1, ShapeMatchSeQuence shp2)
                                    {
                                        return shp1.Top.CompareTo(shp2.Top);
                                    });

                                    for (int i = 0; i < shapes.Count; i++)
                                    {
                                        if (PqpQuestionType.Sequence == type)
                                        {
                                            ShapeMatchSeQuence OrderShape = shapes[i];
                                            string DynamicScriptForRight = "onClipEvent(load){ var DynamicExecuteCallbackId:Number; function DynamicExecuteCallback():Void " +
           "{  " +
           "if(this.SlideReff.RightMClips != undefined ) " +
           "{ " +
           "clearInterval(DynamicExecuteCallbackId); this.SlideReff.RightMClips[" + OrderShape.NodeIndex + "]=this.AnswerClip; this.AnswerClip.Start_X = this.AnswerClip._x; this.AnswerClip.Start_Y = this.AnswerClip._y; this.SlideReff." +
           OrderShape.RightShapeName +
           " = this.AnswerClip ; this.AnswerClip.CorrentAnswer =" +
           (i + 1).ToString(CultureInfo.InvariantCulture) + ";" + "this.AnswerClip.CorrectAnswer =" +
           OrderShape.CorrectAnswer.ToString(CultureInfo.InvariantCulture) + "; this.AnswerClip.AnswerID = '" +
           OrderShape.Id + "'; this.AnswerClip.Index ='" +
           OrderShape.NodeIndex +
           "';" +
           "}" +
          "}; " +
          "DynamicExecuteCallbackId = setInterval(this, \"DynamicExecuteCallback\", 20);};";
                                            ((PPT.Shape)((PPT.Slide)EnumeratorSlide).Shapes[OrderShape.RightShapeName]).Tags.Add("PQP_DYNAMIC_SCRIPT", DynamicScriptForRight);
                                        }
                                        else if (PqpQuestionType.Matching == type)
                                        {
                                            ShapeMatchSeQuence OrderShape = shapes[i];
                                            PPT.Shape LeftShape = (PPT.Shape)((PPT.Slide)EnumeratorSlide).Shapes[OrderShape.LeftShapeName];
                                            PPT.Shape RightShape = (PPT.Shape)((PPT.Slide)EnumeratorSlide).Shapes[OrderShape.RightShapeName];

                                            string DynamicScriptForRight = "onClipEvent(load){ var DynamicExecuteCallbackId:Number; function DynamicExecuteCallback():Void " +
          "{  " +
          "if(this.SlideReff.RightMClips != undefined ) " +
          "{ " +
          "clearInterval(DynamicExecuteCallbackId); this.SlideReff.RightMClips[" + OrderShape.NodeIndex +
          "]=this.AnswerClip; this.AnswerClip.Start_X = this.AnswerClip._x; this.AnswerClip.Start_Y = this.AnswerClip._y; this.SlideReff." +
          OrderShape.RightShapeName +
          " = this.AnswerClip ; this.AnswerClip.ShpWidth =" +
          RightShape.Width.ToString(CultureInfo.InvariantCulture) +
          " ;this.AnswerClip.CorrentAnswer = null ;this.AnswerClip.CorrectAnswer =" +
          OrderShape.CorrectAnswer.ToString(CultureInfo.InvariantCulture) + "; this.AnswerClip.AnswerID = '"
+ OrderShape.Id + "'; this.AnswerClip.Index ='" + OrderShape.NodeIndex + "'; }}; DynamicExecuteCallbackId = setInterval(this, \"DynamicExecuteCallback\", 20);};";

                                            RightShape.Tags.Add("PQP_DYNAMIC_SCRIPT", DynamicScriptForRight);

                                            string DynamicScriptForLeft = "onClipEvent(load){ var DynamicExecuteCallbackId:Number; function DynamicExecuteCallback():Void " +
                                            "{  " +
                                            "if(this.SlideReff.LeftMClips != undefined ) " +
                                            "{ " +
                                            "clearInterval(DynamicExecuteCallbackId); this.SlideReff.LeftMClips[" + OrderShape.NodeIndex +
                                            "]=this.AnswerClip; this.AnswerClip.Start_X = this.AnswerClip._x; this.AnswerClip.Start_Y = this.AnswerClip._y; this.SlideReff." +
                                            OrderShape.LeftShapeName +
                                            " = this.AnswerClip ; this.AnswerClip.ShpWidth =" +
                                            LeftShape.Width.ToString(CultureInfo.InvariantCulture) +
                                            " ;this.AnswerClip.CorrentAnswer = null ;this.AnswerClip.CorrectAnswer =" +
                                            OrderShape.CorrectAnswer.ToString(CultureInfo.InvariantCulture) + "; this.AnswerClip.AnswerID = '" + OrderShape.Id + "';this.AnswerClip.Index ='"
+ OrderShape.NodeIndex + "'; }}; DynamicExecuteCallbackId = setInterval(this, \"DynamicExecuteCallback\", 20);};";

                                            LeftShape.Tags.Add("PQP_DYNAMIC_SCRIPT", DynamicScriptForLeft);
                                        }
                                    }
                                }

                                questionCount++;
                            }
                            catch
                            {
                                NextIndex = currentSLideIndex;
                            }
                        }
                    }
                }// null == Quiz
                else
                {
                    questionCount = Quiz.Questions.Count;

                    IEnumerator e = Quiz.Questions.GetEnumerator();
                    while (e.MoveNext())
                    {
                        PQP_QuizQuestion QuestionSlide = (PQP_QuizQuestion)e.Current;

                        MaxScore += QuestionSlide.Score;

                        currentSLideIndex = NextIndex;
                        try
                        {
                            ReffPptPresentation.Slides[QuestionSlide.Id + "QSlide"].MoveTo(NextIndex++);
                            if (Quiz.Settings.Quiz.QuickResultOnEachSubmit)
                            {
                                ReffPptPresentation.Slides[QuestionSlide.Id + "CSlide"].MoveTo(NextIndex++);
                                ReffPptPresentation.Slides[QuestionSlide.Id + "WSlide"].MoveTo(NextIndex++);
                            }

                            // Create question Id list
                            IdList.Add(QuestionSlide.Id);

                            PPT.Slide pptQuestionSlide = ReffPptPresentation.Slides[QuestionSlide.Id + "QSlide"];
                            PqpQuestionType type = ((PqpQuestionType)Enum.Parse(typeof(PqpQuestionType), pptQuestionSlide.Tags["PQP_QUESTIONTYPE"].ToString()));

                            if (PqpQuestionType.Sequence == type || PqpQuestionType.Matching == type)
                            {
                                List<ShapeMatchSeQuence> shapes = new List<ShapeMatchSeQuence>();
                                for (int i = 0; i < QuestionSlide.Answers.Count; i++)
                                {
                                    PQP_QuizQuestionAnswer Answer = QuestionSlide.Answers[i];
                                    string sShpLeftName = "AnsGroupLeft" + Answer.Id;
                                    string sShpRighttName = "AnsGroupRight" + Answer.Id;
                                    try
                                    {
                                        if (PqpQuestionType.Sequence == type)
                                        {
                                            PPT.Shape rightShp = (PPT.Shape)pptQuestionSlide.Shapes[sShpRighttName];
                                            shapes.Add(new ShapeMatchSeQuence(rightShp.Top, null, rightShp.Name, i, Answer.Id, i));
                                        }
                                        else if (PqpQuestionType.Matching == type)
                                        {
                                            PPT.Shape pptShpLeft = (PPT.Shape)pptQuestionSlide.Shapes[sShpLeftName];
                                            PPT.Shape pptShpRight = (PPT.Shape)pptQuestionSlide.Shapes[sShpRighttName];
                                            shapes.Add(new ShapeMatchSeQuence(pptShpLeft.Top, pptShpLeft.Name, pptShpRight.Name, i, Answer.Id, i));
                                        }
                                    }
                                    catch { }

                                }

                                shapes.Sort(delegate(ShapeMatchSeQuence shp1, ShapeMatchSeQuence shp2)
                                {
                                    return shp1.Top.CompareTo(shp2.Top);
                                });

                                for (int i = 0; i < shapes.Count; i++)
                                {
                                    if (PqpQuestionType.Sequence == type)
                                    {
                                        ShapeMatchSeQuence OrderShape = shapes[i];
                                        string DynamicScriptForRight = "onClipEvent(load){ var DynamicExecuteCallbackId:Number; function DynamicExecuteCallback():Void " +
       "{  " +
       "if(this.SlideReff.RightMClips != undefined ) " +
       "{ " +
       "clearInterval(DynamicExecuteCallbackId); this.SlideReff.RightMClips[" + OrderShape.NodeIndex +
       "] = this.AnswerClip; this.AnswerClip.Start_X = this.AnswerClip._x; this.AnswerClip.Start_Y = this.AnswerClip._y; this.SlideReff." +
       OrderShape.RightShapeName +
       " = this.AnswerClip ; this.AnswerClip.CorrentAnswer =" +
       (i + 1).ToString(CultureInfo.InvariantCulture) + ";" + "this.AnswerClip.CorrectAnswer =" +
       OrderShape.CorrectAnswer.ToString(CultureInfo.InvariantCulture) + "; this.AnswerClip.AnswerID = '" +
       OrderShape.Id + "';this.AnswerClip.Index ='" + OrderShape.NodeIndex +
       "'; }}; DynamicExecuteCallbackId = setInterval(this, \"DynamicExecuteCallback\", 20);};";
                                        pptQuestionSlide.Shapes[OrderShape.RightShapeName].Tags.Add("PQP_DYNAMIC_SCRIPT", DynamicScriptForRight);
                                    }
                                    else if (PqpQuestionType.Matching == type)
                                    {
                                        ShapeMatchSeQuence OrderShape = shapes[i];
                                        PPT.Shape LeftShape = (PPT.Shape)pptQuestionSlide.Shapes[OrderShape.LeftShapeName];
                                        PPT.Shape RightShape = (PPT.Shape)pptQuestionSlide.Shapes[OrderShape.RightShapeName];

                                        string DynamicScriptForRight = "onClipEvent(load){ var DynamicExecuteCallbackId:Number; function DynamicExecuteCallback():Void " +
      "{  " +
      "if(this.SlideReff.RightMClips != undefined ) " +
      "{ " +
      "clearInterval(DynamicExecuteCallbackId); this.SlideReff.RightMClips[" + OrderShape.NodeIndex +
      "]=this.AnswerClip; this.AnswerClip.Start_X = this.AnswerClip._x; this.AnswerClip.Start_Y = this.AnswerClip._y; this.SlideReff." +
      OrderShape.RightShapeName +
      " = this.AnswerClip ; this.AnswerClip.ShpWidth =" +
      RightShape.Width.ToString(CultureInfo.InvariantCulture) +
      " ;this.AnswerClip.CorrentAnswer = null ;this.AnswerClip.CorrectAnswer =" +
      OrderShape.CorrectAnswer.ToString(CultureInfo.InvariantCulture) + "; this.AnswerClip.AnswerID = '" + OrderShape.Id + "';this.AnswerClip.Index ='" + OrderShape.NodeIndex + "'; }}; DynamicExecuteCallbackId = setInterval(this, \"DynamicExecuteCallback\", 20);};";

                                        RightShape.Tags.Add("PQP_DYNAMIC_SCRIPT", DynamicScriptForRight);

                                        string DynamicScriptForLeft = "onClipEvent(load){ var DynamicExecuteCallbackId:Number; function DynamicExecuteCallback():Void " +
                                        "{  " +
                                        "if(this.SlideReff.LeftMClips != undefined ) " +
                                        "{ " + "clearInterval(DynamicExecuteCallbackId); this.SlideReff.LeftMClips[" +
                                        OrderShape.NodeIndex + "]=this.AnswerClip; this.AnswerClip.Start_X = this.AnswerClip._x; this.AnswerClip.Start_Y = this.AnswerClip._y; this.SlideReff." +
                                        OrderShape.LeftShapeName +
                                        " = this.AnswerClip ; this.AnswerClip.ShpWidth =" +
                                        LeftShape.Width.ToString(CultureInfo.InvariantCulture) +
                                        " ;this.AnswerClip.CorrentAnswer = null ;this.AnswerClip.CorrectAnswer =" +
                                        OrderShape.CorrectAnswer.ToString(CultureInfo.InvariantCulture) + "; this.AnswerClip.AnswerID = '" + OrderShape.Id + "';this.AnswerClip.Index ='" +
OrderShape.NodeIndex + "'; }}; DynamicExecuteCallbackId = setInterval(this, \"DynamicExecuteCallback\", 20);};";

                                        LeftShape.Tags.Add("PQP_DYNAMIC_SCRIPT", DynamicScriptForLeft);
                                    }
                                }
                            }
                        }
                        catch
                        {
                            NextIndex = currentSLideIndex;
                        }
                    }//End While


                    Settings = Quiz.Settings;
                } // null != Quiz

                if (Settings.Quiz.ShowFinalResult)
                {
                    ReffPptPresentation.Slides["SlideFinalResult"].MoveTo(NextIndex++);
                }
                else
                {
                    ReffPptPresentation.Slides["SlideFinish"].MoveTo(NextIndex++);
                }

                int iTotalSlideNumber = ReffPptPresentation.Slides.Count;
                try
                {
                    while (NextIndex <= iTotalSlideNumber)
                    {
                        ReffPptPresentation.Slides[NextIndex].Delete();
                    }
                }
                catch { }

                // set behavioral codes
                string sSlideWordScript;
                try
                {
                    sSlideWordScript = "this.PresReff = this._parent._parent._parent._parent;";
                    string sTmp = sSlideWordScript;

                    sSlideWordScript = sTmp + " this.PresReff.Review =" +
                        (Settings.Quiz.ShowReviewOnEndSlide).ToString(CultureInfo.InvariantCulture).ToLower() + "; this.PresReff.QuickResult= " +
                        Settings.Quiz.QuickResultOnEachSubmit.ToString().ToLower() + ";";

                    sTmp = sSlideWordScript;
                    sSlideWordScript = sTmp + "this.PresReff.TotalQuestions = " +
                        questionCount + "; this.PresReff.MaxScore = " + MaxScore + "; if( undefined == this.PresReff.PassRate  ) this.PresReff.PassRate =" +
                        Settings.Quiz.Passrate + "; ";
                    sSlideWordScript += " if( undefined != _global.lmsbridge.contentNodes ){" +
                    "\t_global.g_pfpOnSubmitQuizAnswer(-1); }";

                    ReffPptPresentation.Slides["SlideStart"].Tags.Add("PQP_DYNAMIC_SCRIPT", sSlideWordScript);

                    PPT.Slide CurrentSlideQ = ReffPptPresentation.Slides[IdList[0] + "QSlide"];

                    PPT.Hyperlink startSlideHypLink = ReffPptPresentation.Slides["SlideStart"].Shapes["Start"].ActionSettings[PPT.PpMouseActivation.ppMouseClick].Hyperlink;
                    startSlideHypLink.Address = null;
                    startSlideHypLink.SubAddress = CurrentSlideQ.SlideID.ToString(CultureInfo.InvariantCulture) + "," + CurrentSlideQ.SlideIndex.ToString(CultureInfo.InvariantCulture) + "," + CurrentSlideQ.Name;
                }
                catch { }

                int index = 0;
                int TotalPages = 0;
                int QuestionIndex = 0;
                _mITotalQuestions = questionCount;

                string sQuizInfoXmlTag = "<QuizInfo TotalQuestions =\"" + questionCount + "\" MaxScore =\"" + MaxScore + "\" PassRate =\"" + Settings.Quiz.Passrate + "\" />";
                ReffPptPresentation.Tags.Add("PQP_QUIZINFO_XML", sQuizInfoXmlTag);

                string sPresentationScript = " this.Review =" +
                    (Settings.Quiz.ShowReviewOnEndSlide).ToString(CultureInfo.InvariantCulture).ToLower() + "; this.QuickResult= " +
                    Settings.Quiz.QuickResultOnEachSubmit.ToString(CultureInfo.InvariantCulture).ToLower() + ";";

                sSlideWordScript = sPresentationScript + "this.TotalQuestions = " + questionCount + "; this.MaxScore = " +
                   MaxScore + "; if( undefined == this.PresReff.PassRate  ) this.PassRate =" +
                Settings.Quiz.Passrate + ";";

                sSlideWordScript += "if (undefined != _global.lmsbridge.contentNodes) { _global.g_pfpOnSubmitQuizAnswer(-1); }";

                ReffPptPresentation.Tags.Add("PQP_DYNAMIC_SCRIPT", sSlideWordScript);

                TotalPages = (int)Math.Ceiling(((double)questionCount) / 50);
                for (int i = 0; i < TotalPages; i++)
                {
                    if ((questionCount - index) < 50)
                    {
                        QuestionIndex = questionCount - index;
                    }
                    else
                    {
                        QuestionIndex = 50;
                    }
                    ManualResetEvent[] manualEvents = new ManualResetEvent[QuestionIndex];
                    for (int j = 0; j < 50 && index < questionCount; j++, index++)
                    {
                        PQP_QuestionInfo QuestionInfo = new PQP_QuestionInfo();
                        QuestionInfo.Settings = Settings;
                        QuestionInfo.PresentationName = sPresentationName;
                        QuestionInfo.Id = IdList[index];
                        QuestionInfo.QuestionIndex = index + 1;
                        manualEvents[j] = QuestionInfo.ManulalEvent;
                        ResetHyperlinkAndQuestionIndex(QuestionInfo);
                    }
                }

                // Set "Review" hyperlinks
                try
                {
                    string EndSlideName;
                    if (Settings.Quiz.ShowFinalResult)
                    {
                        EndSlideName = "SlideFinalResult";
                    }
                    else
                    {
                        EndSlideName = "SlideFinish";
                    }

                    PPT.Slide CurrentSlideQ = ReffPptPresentation.Slides[IdList[0] + "QSlide"];

                    PPT.Hyperlink endSlideHypLink = ReffPptPresentation.Slides[EndSlideName].Shapes["Review"].ActionSettings[PPT.PpMouseActivation.ppMouseClick].Hyperlink;
                    endSlideHypLink.Address = null;
                    endSlideHypLink.SubAddress = CurrentSlideQ.SlideID.ToString(CultureInfo.InvariantCulture) + "," + CurrentSlideQ.SlideIndex.ToString(CultureInfo.InvariantCulture) + "," + CurrentSlideQ.Name;

                    ReffPptPresentation.Slides[EndSlideName].Shapes["Review"].Visible = ((Settings.Quiz.ShowReviewOnEndSlide)?
                        Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                }
                catch { }
            }
            catch { }
        }

        /// <summary>
        /// Loads the existing quiz from the PowerPoint Presentation.
        /// </summary>
        static public void LoadQuiz(string sPresentationName, _PQP_Quiz Quiz)
        {
            PPT.Slide QuestionSlide = null;
            PPT.Slide CorrectSlide = null;
            PPT.Slide WrongSlide = null;

            bool isFilled = false;
            try
            {
                PPT.Application ReffPptApplication = GetActivePowerPoint();
                PPT.Presentation ReffPptPresentation;
                try
                {
                    ReffPptPresentation = ReffPptApplication.Presentations[sPresentationName] as PPT.Presentation;
                }
                catch
                {
                    ReffPptPresentation = ReffPptApplication.ActivePresentation;
                }

                try
                {
                    if (!isFilled)
                    {
                        // Set quiz settings. First entry.
                        string sSettings = ReffPptPresentation.Tags["PQP_SETTINGS"].ToString();
                        if (null != sSettings && 0 < sSettings.Length)
                        {
                            XmlSerializer mySerializer = new XmlSerializer(typeof(PQP_QuizSettings));
                            StringReader strRdr = new StringReader(sSettings);
                            Quiz.Settings = (PQP_QuizSettings)mySerializer.Deserialize(strRdr);
                            Quiz.Settings.Template.Design = ReffPptPresentation.Designs[1].Name; ;
                            isFilled = true;
                        }
                    }
                }
                catch { }

                IEnumerator e = ReffPptPresentation.Slides.GetEnumerator();
                while (e.MoveNext())
                {
                    PPT.Slide EnumeratorSlide = (PPT.Slide)e.Current;
                    int k = 0;
                    string sIsQuestionSlide = ((PPT.Slide)EnumeratorSlide).Tags["PQP_QUESTIONSLIDE"].ToString(CultureInfo.InvariantCulture);
                    if (sIsQuestionSlide == true.ToString(CultureInfo.InvariantCulture))
                    {
                        string sSlideName;
                        sSlideName = ((PPT.Slide)EnumeratorSlide).Tags["PQP_QUESTION_ID"].ToString(CultureInfo.InvariantCulture);
                        int iTryCount = 1;
                        PQP_QuizQuestion SlideQuastion = new PQP_QuizQuestion();
                        while (true)
                        {
                            try
                            {
                                switch (iTryCount)
                                {
                                    case 1:
                                        iTryCount = 2;
                                        SlideQuastion.Id = ((PPT.Slide)EnumeratorSlide).Tags["PQP_QUESTION_ID"];
                                        goto case 2;// Question Type

                                    case 2:
                                        iTryCount = 3;
                                        SlideQuastion.Type = (PqpQuestionType)Enum.Parse(typeof(PqpQuestionType), ((PPT.Slide)EnumeratorSlide).Tags["PQP_QUESTIONTYPE"].ToString());
                                        goto case 3;// Question Score 

                                    case 3:
                                        iTryCount = 4;
                                        SlideQuastion.Score = byte.Parse(((PPT.Slide)EnumeratorSlide).Tags["PQP_QUESTIONSCORE"].ToString());
                                        goto case 4;

                                    case 4:
                                        iTryCount = 5;
                                        SlideQuastion.Flag = PqpQuestionFlag.Loaded;
                                        goto case 5;

                                    case 5:
                                        iTryCount = 6;
                                        QuestionSlide = (PPT.Slide)((PPT.Presentation)ReffPptPresentation).Slides[sSlideName + "QSlide"];
                                        goto case 6;

                                    case 6:
                                        iTryCount = 7;
                                        SlideQuastion.Header = QuestionSlide.Shapes["Header"].TextFrame.TextRange.Text;
                                        goto case 7;// Question Text 

                                    case 7:
                                        iTryCount = 8;
                                        SlideQuastion.Text = QuestionSlide.Shapes["Question"].TextFrame.TextRange.Text;
                                        goto case 8;// Correct message

                                    case 8:
                                        iTryCount = 9;
                                        CorrectSlide = (PPT.Slide)((PPT.Presentation)ReffPptPresentation).Slides[sSlideName + "CSlide"];
                                        goto case 9;

                                    case 9:
                                        iTryCount = 10;
                                        SlideQuastion.CorrectMSG = CorrectSlide.Shapes["Header"].TextFrame.TextRange.Text;
                                        goto case 10;

                                    case 10:
                                        iTryCount = 11;
                                        SlideQuastion.CorrectMSGDescrip = CorrectSlide.Shapes["Message"].TextFrame.TextRange.Text;
                                        goto case 11;// Wrong message
                                    case 11:
                                        iTryCount = 12;
                                        WrongSlide = (PPT.Slide)((PPT.Presentation)ReffPptPresentation).Slides[sSlideName + "WSlide"];
                                        goto case 12;

                                    case 12:
                                        iTryCount = 13;
                                        SlideQuastion.WrongMSG = WrongSlide.Shapes["Header"].TextFrame.TextRange.Text;
                                        goto case 13;

                                    case 13:
                                        iTryCount = 14;
                                        SlideQuastion.WrongMSGDescrip = WrongSlide.Shapes["Message"].TextFrame.TextRange.Text;
                                        goto case 14;// Settings

                                    case 14:
                                        iTryCount = 15;
                                        if (!isFilled)
                                        {
                                            string sSettings = QuestionSlide.Tags["PQP_SETTINGS"].ToString(CultureInfo.InvariantCulture);
                                            if (null != sSettings && 0 < sSettings.Length)
                                            {
                                                XmlSerializer mySerializer = new XmlSerializer(typeof(PQP_QuizSettings));
                                                StringReader strRdr = new StringReader(sSettings);
                                                Quiz.Settings = (PQP_QuizSettings)mySerializer.Deserialize(strRdr);
                                                Quiz.Settings.Template.Design = ReffPptPresentation.Designs[1].Name;
                                                isFilled = true;
                                            }
                                        }
                                        goto case 15;// Answers

                                    case 15:
                                        iTryCount = 16;
                                        // Get Answers
                                        string sAnswers = QuestionSlide.Tags["PQP_ANSWERS"];
                                        PQP_QuizQuestionAnswers Answers = new PQP_QuizQuestionAnswers();
                                        if (null != sAnswers && 0 < sAnswers.Length)
                                        {
                                            XmlSerializer mySerializer = new XmlSerializer(typeof(PQP_QuizQuestionAnswers));
                                            StringReader strRdr = new StringReader(sAnswers);
                                            Answers = (PQP_QuizQuestionAnswers)mySerializer.Deserialize(strRdr);
                                        }

                                        int iSelfCount, i;
                                        iSelfCount = Answers.Count;
                                        for (i = 0; i < iSelfCount; i++)
                                        {
                                            if (PqpQuestionType.TrueFalse == SlideQuastion.Type ||
                                                PqpQuestionType.MultipleChoice == SlideQuastion.Type ||
                                                PqpQuestionType.MultipleResponse == SlideQuastion.Type)
                                            {
                                                bool bIsCorrect = (String.Compare(true.ToString(), Answers[i].Key1.ToString(), true) == 0);

                                                string sShapeChildName = "AnsGroup" + Answers[i].Id + bIsCorrect.ToString();

                                                try
                                                {
                                                    Microsoft.Office.Interop.PowerPoint.Shape shpTextAnswer =
                                                        GetShapeFromGroupItem(QuestionSlide.Shapes[sShapeChildName], "AnsText");

                                                    if (null != shpTextAnswer)
                                                        Answers[i].Key2 = shpTextAnswer.TextFrame.TextRange.Text;

                                                    SlideQuastion.Answers.Add(Answers[i]);
                                                }
                                                catch { }

                                            }
                                            else if (PqpQuestionType.Matching == SlideQuastion.Type ||
                                                     PqpQuestionType.Sequence == SlideQuastion.Type)
                                            {
                                                string sShapeLeftChildName = "AnsGroupLeft" + Answers[i].Id;
                                                string sShapeRightChildName = "AnsGroupRight" + Answers[i].Id;
                                                try
                                                {
                                                    Answers[i].Key2 = QuestionSlide.Shapes[sShapeRightChildName].TextFrame.TextRange.Text;

                                                    if (PqpQuestionType.Sequence == SlideQuastion.Type)
                                                    {
                                                        Answers[i].Key1 = (i + 1).ToString();
                                                    }
                                                    else if (PqpQuestionType.Matching == SlideQuastion.Type)
                                                    {
                                                        Answers[i].Key1 = QuestionSlide.Shapes[sShapeLeftChildName].TextFrame.TextRange.Text;
                                                    }

                                                    SlideQuastion.Answers.Add(Answers[i]);
                                                }
                                                catch { }
                                            }
                                        }

                                        break;

                                    default:
                                        break;
                                }

                                break;
                            }
                            catch
                            {
                                k++;
                                if (k < MAX_TRY_COUNT)
                                    continue;
                                else
                                    throw new PqpQuizException("Load quiz from active presentation failure.");
                            }
                        }
                        Quiz.Questions.Add(SlideQuastion);



                        // Call the event subscribers.
                        onQuestionLoaded(SlideQuastion);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Saves the presentation.
        /// </summary>
        static public void Save(string sPresentationName)
        {
            PPT.Application ReffPptApplication = null;
            PPT.Presentation ReffPptPresentation = null;

            try
            {
                ReffPptApplication = GetActivePowerPoint();

                try
                {
                    ReffPptPresentation = ReffPptApplication.Presentations[sPresentationName] as PPT.Presentation;
                }
                catch
                {
                    ReffPptPresentation = ReffPptApplication.ActivePresentation;
                }

                ReffPptPresentation.Save();
            }
            catch
            {
                throw new PqpQuizException("PQP Presentation save failure.");
            }
        }

        /// <summary>
        /// Saves the presentation and closes it.
        /// </summary>
        static public void SaveAndClose(string sPresentationName)
        {
            PPT.Application ReffPptApplication = null;
            PPT.Presentation ReffPptPresentation = null;

            try
            {
                ReffPptApplication = GetActivePowerPoint();

                try
                {
                    ReffPptPresentation = ReffPptApplication.Presentations[sPresentationName] as PPT.Presentation;
                }
                catch
                {
                    ReffPptPresentation = ReffPptApplication.ActivePresentation;
                }

                ReffPptPresentation.Save();

                ReffPptPresentation.Close();

            }
            catch
            {
                throw new PqpQuizException("PQP Presentation save failure.");
            }
        }

        /// <summary>
        /// Adds PQP_Tag to presentation object.
        /// </summary>
        static public void SetPQPTags(PQP_QuizSettings Settings, string sPresentationName)
        {
            PPT.Application ReffPptApplication = null;
            PPT.Presentation ReffPptPresentation = null;

            try
            {
                ReffPptApplication = GetActivePowerPoint();

                try
                {
                    ReffPptPresentation = ReffPptApplication.Presentations[sPresentationName] as PPT.Presentation;
                }
                catch
                {
                    ReffPptPresentation = ReffPptApplication.ActivePresentation;
                }

                // Add PQP PRESENTATION TAG
                ReffPptPresentation.Tags.Add("PQP_PRESENTATION", true.ToString());

                // Add Quiz Settings
                XmlSerializer mySerializer = new XmlSerializer(typeof(PQP_QuizSettings));
                StringWriter strWrt = new StringWriter();
                mySerializer.Serialize(strWrt, Settings);
                ReffPptPresentation.Tags.Add("PQP_SETTINGS", strWrt.ToString());

                string sDynamicScript;
                if (SlideExist("SlideStart", sPresentationName))
                {
                    sDynamicScript = ReffPptPresentation.Slides["SlideStart"].Tags["PQP_STATIC_SCRIPT"];
                    ReffPptPresentation.Tags.Add("PQP_STATIC_SCRIPT", sDynamicScript);
                }
            }
            catch
            {
                throw new PqpQuizException("PQP Tag Set failure.");
            }
        }

        /// <summary>
        /// Returns the version of MS PowerPoint
        /// </summary>
        static public float GetVersion()
        {
            PPT.Application ReffPptApplication;
            bool IsNewInstance = false;

            try
            {
                try
                {
                    ReffPptApplication = GetActivePowerPoint();
                }
                catch
                {
                    ReffPptApplication = new PPT.Application();
                    IsNewInstance = true;
                }

                string sVersion = ReffPptApplication.Version;

                if (IsNewInstance)
                {
                    ClosePowerPntApp();
                }

                return (float.Parse(sVersion, CultureInfo.InvariantCulture));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Creates a new PQP presentation using active PowerPoint Application future.
        /// </summary>
        static public bool CreatePQPPresentation(string sFileName)
        {
            PPT.Application ReffPptApplication = null;
            PPT.Presentation ReffPptPresentation = null;

            try
            {
                try
                {
                    ReffPptApplication = GetActivePowerPoint();
                }
                catch
                {
                    ReffPptApplication = new PPT.Application();
                }

                if (null != ReffPptApplication)
                {
                    ReffPptPresentation = ReffPptApplication.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoTrue);
                    ReffPptPresentation.SaveAs(sFileName, PPT.PpSaveAsFileType.ppSaveAsDefault, Microsoft.Office.Core.MsoTriState.msoTrue);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Opens a PQP presentation using active PowerPoint Application future.
        /// </summary>
        static public bool OpenPQPPresentation(string sFileName)
        {
            PPT.Application ReffPptApplication = null;
            bool bIsNewInstance = false;
            try
            {
                try
                {
                    ReffPptApplication = GetActivePowerPoint();
                }
                catch
                {
                    ReffPptApplication = new PPT.Application();
                    ReffPptApplication.Activate();
                    bIsNewInstance = true;
                }

                if (null != ReffPptApplication)
                {
                    ReffPptApplication.Presentations.Open(sFileName, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue);
                    return bIsNewInstance;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks for instance of any version of PowerPoint.
        /// </summary>
        static public bool IsThereExistActivePowerPntApp()
        {
            PPT.Application ReffPptApplication;

            try
            {
                ReffPptApplication = GetActivePowerPoint();

                if (null != ReffPptApplication)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the active presentaition name.
        /// </summary>
        static public string GetActivePresentationName()
        {
            PPT.Application ReffPptApplication;
            try
            {
                ReffPptApplication = GetActivePowerPoint();
                string sPresentationName = ((PPT.Presentation)ReffPptApplication.ActivePresentation).Name;
                return sPresentationName;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Applies a given design (pot) file to the current presentation.
        /// </summary>
        static public void ApplyDesign(string sDesignName, string sPresentationName)
        {
            PPT.Application ReffPptApplication = null;
            PPT.Presentation ReffPptPresentation = null;
            try
            {
                ReffPptApplication = GetActivePowerPoint();

                try
                {
                    ReffPptPresentation = ReffPptApplication.Presentations[sPresentationName] as PPT.Presentation;
                }
                catch
                {
                    ReffPptPresentation = ReffPptApplication.ActivePresentation;
                }

                lock (m_globalLock)
                {
                    ReffPptPresentation.ApplyTemplate(sDesignName);

                    ReffPptPresentation.Designs[1].Name = System.IO.Path.GetFileNameWithoutExtension(sDesignName);

                    IEnumerator e = ReffPptPresentation.Designs.GetEnumerator();
                    while (e.MoveNext())
                    {
                        PPT.Design SlideDesign = (PPT.Design)e.Current;
                        if (SlideDesign.Name != System.IO.Path.GetFileNameWithoutExtension(sDesignName))
                        {
                            SlideDesign.Delete();
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Select a slide given by its index.
        /// </summary>
        static public void SelectSlide(object index)
        {
            try
            {
                PPT.Application ReffPptApplication = GetActivePowerPoint();
                ((PPT.Slide)((PPT.Presentation)ReffPptApplication.ActivePresentation).Slides[index]).Select();
            }
            catch { }
        }

        /// <summary>
        /// Closes PowerPoint Application. First close all the presentations, then application.
        /// </summary>
        static public bool ClosePowerPntApp()
        {
            try
            {
                PPT.Application ObjApplication =
                    GetActivePowerPoint();

                if (null != ObjApplication)
                {
                    foreach (PPT.Presentation Presentation
                        in ObjApplication.Presentations)
                    {
                        Presentation.Close();
                    }
                    ObjApplication.Quit();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        #region public functions that crates PQP layout

        /// <summary>
        /// Creates or Updates "Start" Slide
        /// </summary>
        static public void CreateOrUpdateStartSlide(PQP_QuizSettings Settings, string sPresentationName)
        {
            int iTryCount = 0;
            try
            {
                string sCatch = Path.Combine(Path.GetTempPath(), "solvanex.pqp.temp", Path.GetFileNameWithoutExtension(Settings.Template.PQPLayout) + ".PPT");

                PPT.Application ReffPptApplication = GetActivePowerPoint();

                PPT.Presentation ReffPptPresentation = null;
                try
                {
                    ReffPptPresentation = ReffPptApplication.Presentations[sPresentationName] as PPT.Presentation;
                }
                catch
                {
                    ReffPptPresentation = ReffPptApplication.ActivePresentation;
                }
				
                PPT.Slide StartSlide = null;
                if (SlideExist("SlideStart", sPresentationName))
                {
                    StartSlide = ReffPptPresentation.Slides["SlideStart"];
                }
                else
                {
                    InsertSlideFromFile(0, 1, sCatch, "SlideStart", sPresentationName);
                    StartSlide = ReffPptPresentation.Slides["SlideStart"];
                }

                if (null != StartSlide)
                {
                    bool bTryAgain = false;
                    int iTryCount2 = 1;
                    while (true)
                    {
                        bTryAgain = false;
                        string sShapeTobeCopied = null;
                        try
                        {
                            switch (iTryCount2)
                            {
                                case 1:
                                    sShapeTobeCopied = "Description";
                                    StartSlide.Shapes["Description"].TextFrame.TextRange.Text = Settings.Quiz.QuizDescription;
                                    StartSlide.Tags.Add("PQP_SLIDE", true.ToString(CultureInfo.InvariantCulture));
                                    iTryCount2 = 2;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        }
                        catch
                        {
                            bTryAgain = true;
                        }
                        if (bTryAgain)
                        {
                            iTryCount++;
                            if (iTryCount >= MAX_TRY_COUNT)
                            {
                                break;
                            }
                            if (!SlideExist("SlideStart", sPresentationName))
                                InsertSlideFromFile(0, 1, sCatch, "SlideStart", sPresentationName);

                            InsertShape(sShapeTobeCopied, "SlideStart", StartSlide.Name, sPresentationName);
                            continue;
                        }
                    }

                    throw new PqpQuizException("Start slide creation failure.");
                }




            }
            catch { }
        }

        /// <summary>
        /// Creates or Updates "End" Slide
        /// </summary>
        static public void CreateOrUpdateEndSlide(PQP_QuizSettings Settings, string sPresentationName)
        {
            PPT.Application ReffPptApplication = null;
            PPT.Presentation ReffPptPresentation = null;
            PPT.Slide EndSlide = null;
            string sFile;
            string sSlideName = "SlideFinish";
            int iTemplateIndex = 9;
            int iTryCount = 0;

            try
            {
                sFile = Path.Combine(Path.GetTempPath(), "solvanex.pqp.temp", Path.GetFileNameWithoutExtension(Settings.Template.PQPLayout) + ".PPT");

                if (Settings.Quiz.ShowFinalResult)
                {
                    sSlideName = "SlideFinalResult";
                    iTemplateIndex = 10;
                }

                ReffPptApplication = GetActivePowerPoint();

                try
                {
                    ReffPptPresentation = ReffPptApplication.Presentations[sPresentationName] as PPT.Presentation;
                }
                catch
                {
                    ReffPptPresentation = ReffPptApplication.ActivePresentation;
                }

                if (SlideExist(sSlideName, sPresentationName))
                {
                    EndSlide = ReffPptPresentation.Slides[sSlideName];
                }
                else
                {
                    InsertSlideFromFile(0, iTemplateIndex, sFile, sSlideName, sPresentationName);
                    EndSlide = ReffPptPresentation.Slides[sSlideName];
                }

                if (null != EndSlide)
                {
                    string sSName = null;
                    bool bTryAgain = false;
                    int iTryCount2 = 1;
                    while (true)
                    {
                        bTryAgain = false;
                        sSName = null;
                        try
                        {
                            switch (iTryCount2)
                            {
                                case 1:
                                    sSName = "FinishedMessage";

                                    EndSlide.Tags.Add("PQP_SLIDE", true.ToString(CultureInfo.InvariantCulture));
                                    {
                                        // Don't need to change this message if we are going to use it as LMS result page
                                        if (iTemplateIndex == 9)
                                        {
                                            EndSlide.Shapes["FinishedMessage"].TextFrame.TextRange.Text =
                                            Settings.Quiz.QuizFinishedMessage;
                                        }
                                    }

                                    iTryCount2 = 2;
                                    goto case 2;

                                case 2:
                                    sSName = "PassedMessage";

                                    if (iTemplateIndex != 9)
                                    {
                                        EndSlide.Shapes["PassedMessage"].TextFrame.TextRange.Text =
                                        Settings.Quiz.QuizPassedMessage;

                                        sSName = "FailedMessage";
                                        EndSlide.Shapes["FailedMessage"].TextFrame.TextRange.Text =
                                        Settings.Quiz.QuizFailedMessage;
                                    }

                                    break;
                                default:
                                    break;
                            }
                            break;
                        }
                        catch
                        {
                            bTryAgain = true;
                        }
                        if (bTryAgain)
                        {
                            iTryCount++;
                            if (iTryCount >= MAX_TRY_COUNT)
                            {
                                break;
                            }
                            if (!SlideExist(sSlideName, sPresentationName))
                                InsertSlideFromFile(0, iTemplateIndex, sFile, sSlideName, sPresentationName);

                            InsertShape(sSName, sSlideName, EndSlide.Name, sPresentationName);
                            continue;
                        }
                    }
                    throw new PqpQuizException("End slide creation failure.");
                }


            }
            catch { }
        }

        /// <summary>
        /// Creates or Updates Question Slide
        /// </summary>
        static void CreateOrUpdateQuestionSlide(object question)
        {
            PPT.Slide NewSlide = null;
            List<string> shapeNames = new List<string>();
            int iTryCount = 0;

            try
            {
                PQP_QuestionInfo QuestionData = (PQP_QuestionInfo)question;
                string sFile = Path.Combine(Path.GetTempPath(), "solvanex.pqp.temp", Path.GetFileNameWithoutExtension(QuestionData.Settings.Template.PQPLayout) + ".PPT");
                string sQuestionType = PqpConstants.GetQuestionSlideName(QuestionData.Type);

                PPT.Application ReffPptApplication = GetActivePowerPoint();
                PPT.Presentation ReffPptPresentation = null;
                try
                {
                    ReffPptPresentation = ReffPptApplication.Presentations[QuestionData.PresentationName] as PPT.Presentation;
                }
                catch
                {
                    ReffPptPresentation = ReffPptApplication.ActivePresentation;
                }

                if (PqpQuestionFlag.New == QuestionData.Flag)
                {
                    lock (m_QuestionSlideLock)
                    {
                        if (SlideExist(sQuestionType, QuestionData.PresentationName))
                        {
                            NewSlide = ReffPptPresentation.Slides[sQuestionType].Duplicate()[1];
                        }
                        else
                        {
                            InsertSlideFromFile(0, (int)QuestionData.Type, sFile, sQuestionType, QuestionData.PresentationName);
                            NewSlide = ReffPptPresentation.Slides[sQuestionType].Duplicate()[1];
                        }
                    }
                }
                else if (PqpQuestionFlag.Edited == QuestionData.Flag)
                {
                    NewSlide = ReffPptPresentation.Slides[QuestionData.Id + "QSlide"];
                }

                if (null != NewSlide)
                {
                    bool bTryAgain = false;
                    string sShapeTobeCopied = null;
                    int index = 1;
                    int indexAnswers = 0;

                    PQPAnswerPlacer AnswerPlacer = new PQPAnswerPlacer();
                    AnswerPlacer.InitialLeftAnswerLeft = float.Parse(NewSlide.Tags["LEFT_ANSWER_SHAPE_LEFT"].ToString(), CultureInfo.InvariantCulture);
                    AnswerPlacer.InitialLeftAnswerTop = float.Parse(NewSlide.Tags["LEFT_ANSWER_SHAPE_TOP"].ToString(), CultureInfo.InvariantCulture);
                    AnswerPlacer.InitialRightAnswerLeft = float.Parse(NewSlide.Tags["RIGHT__ANSWER_SHAPE_LEFT"].ToString(), CultureInfo.InvariantCulture);
                    AnswerPlacer.InitialRightAnswerTop = float.Parse(NewSlide.Tags["RIGHT__ANSWER_SHAPE_TOP"].ToString(), CultureInfo.InvariantCulture);
                    AnswerPlacer.CalculatePositions(QuestionData.Type, QuestionData.Answers);

                    while (true)
                    {
                        bTryAgain = false;
                        sShapeTobeCopied = null;
                        try
                        {
                            switch (index)
                            {
                                case 1:
                                    NewSlide.Name = QuestionData.Id + "QSlide";

                                
                                    NewSlide.Tags.Add("PQP_SLIDE", true.ToString(CultureInfo.InvariantCulture));
                                    NewSlide.Tags.Add("PQP_QUESTIONSLIDE", true.ToString(CultureInfo.InvariantCulture));
                                    NewSlide.Tags.Add("PQP_QUESTION_ID", QuestionData.Id);
                                    NewSlide.Tags.Add("PQP_QUESTIONTYPE", QuestionData.Type.ToString());
                                    NewSlide.Tags.Add("PQP_QUESTIONSCORE", QuestionData.Score.ToString());
                                    string MyPresentationScript = "this._parent._parent._parent._parent.";
                                    string MyStatusXMLNode = MyPresentationScript + "QuestionStatusXMLNode" + NewSlide.SlideID.ToString();
                                    string MyStatusXMLNodeArry = MyPresentationScript + "QuestionStatusXMLNodeArry";
                                    string MyQuestionText = QuestionData.Text.Replace("'", "`");
                                    MyQuestionText = Regex.Replace(MyQuestionText, @"[^\u0000-\u007F]", string.Empty);
                                    MyQuestionText = MyQuestionText.Replace("<", "&lt;");
                                    MyQuestionText = MyQuestionText.Replace(">", "&gt;");

                                    string sQuestionXML = "\"<Question Id='" + QuestionData.Id + "' Text='" + MyQuestionText + "' Score='" +
                                  QuestionData.Score + "' Flag='" + PqpQuestionFlag.Loaded + "' Review= '" +
                                  QuestionData.Settings.Quiz.ShowReviewOnEndSlide + "' QuickResult= '" +
                                  QuestionData.Settings.Quiz.QuickResultOnEachSubmit + "' PassRate= '" +
                                  QuestionData.Settings.Quiz.Passrate + "'>";

                                    for (int i = 0; i < QuestionData.Answers.Count; i++)
                                    {
                                        PQP_QuizQuestionAnswer Answer = QuestionData.Answers[i];
                                        string MyKey1 = Answer.Key1.Replace("'", "`");
                                        MyKey1 = Regex.Replace(MyKey1, @"[^\u0000-\u007F]", string.Empty);
                                        MyKey1 = MyKey1.Replace("<", "&lt;");
                                        MyKey1 = MyKey1.Replace(">", "&gt;");

                                        string MyKey2 = Answer.Key2.Replace("'", "`");
                                        MyKey2 = Regex.Replace(MyKey2, @"[^\u0000-\u007F]", string.Empty);
                                        MyKey2 = MyKey2.Replace("<", "&lt;");
                                        MyKey2 = MyKey2.Replace(">", "&gt;");

                                        sQuestionXML = sQuestionXML + "<Answer Id='" + Answer.Id + "' Key1='" + MyKey1 + "' Key2='" + MyKey2 + "' Flag ='" + PqpQuestionFlag.Loaded + "' NewPos_y =''/>";
                                    }

                                    sQuestionXML = sQuestionXML + "</Question>\"";

                                    string tmpBounds = " this.SetDataFromLms(" + MyStatusXMLNode + "); ";
                                    string sSlideWordScript;
                                    sSlideWordScript = "this.QuestionIndex =" + QuestionData.QuestionIndex + ";";
                                    string sTmp = sSlideWordScript;

                                    sSlideWordScript = sTmp + "if(undefined == " + MyStatusXMLNodeArry + "){" + MyStatusXMLNodeArry + " = new Array();}";
                                    sTmp = sSlideWordScript;
                                    sSlideWordScript = sTmp
            + "if(undefined == " + MyPresentationScript + "ScoreObtained ){" + MyPresentationScript + "ScoreObtained = 0;}";
                                    sTmp = sSlideWordScript;
                                    sSlideWordScript = sTmp +
            "if(undefined == " + MyStatusXMLNode + "){ " +
                                        MyStatusXMLNode + " = new XML(" +
                                        sQuestionXML + ");"
                                        + MyStatusXMLNode + ".ignoreWhite = true;" +
                                        MyStatusXMLNodeArry + "[this.QuestionIndex] =" + MyStatusXMLNode + ";"
                                        + tmpBounds + " } this.QuestionStatusXMLNode = " + MyStatusXMLNode + ";";

                                    NewSlide.Tags.Add("PQP_DYNAMIC_SCRIPT", sSlideWordScript);

                                    // Set quiz settings
                                    XmlSerializer mySerializer = new XmlSerializer(typeof(PQP_QuizSettings));
                                    StringWriter strWrt = new StringWriter();
                                    mySerializer.Serialize(strWrt, QuestionData.Settings);
                                    NewSlide.Tags.Add("PQP_SETTINGS", strWrt.ToString());

                                    // Set question answers
                                    XmlSerializer AnswersSerializer = new XmlSerializer(typeof(PQP_QuizQuestionAnswers));
                                    StringWriter AnswerstWrt = new StringWriter();
                                    AnswersSerializer.Serialize(AnswerstWrt, QuestionData.Answers);
                                    NewSlide.Tags.Add("PQP_ANSWERS", AnswerstWrt.ToString());

                                    index = 2;
                                    goto case 2;

                                case 2:
                                    sShapeTobeCopied = "Header";
                                    NewSlide.Shapes["Header"].TextFrame.TextRange.Text = QuestionData.Header;
                                    index = 3;
                                    goto case 3;

                                case 3:
                                    sShapeTobeCopied = "Question";
                                    NewSlide.Shapes["Question"].TextFrame.TextRange.Text = QuestionData.Text;
                                    index = 4;
                                    goto case 4;

                                case 4:
                                    sShapeTobeCopied = "Next";
                                    NewSlide.Shapes["Next"].Visible = ((QuestionData.Settings.QuestionDefault.QuestionSlide.NextButtonVisible) ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                                    NewSlide.Shapes["Next"].TextFrame.TextRange.Text = QuestionData.Settings.QuestionDefault.QuestionSlide.NextButtonText;
                                    index = 5;
                                    goto case 5;

                                case 5:
                                    sShapeTobeCopied = "Back";
                                    NewSlide.Shapes["Back"].Visible = ((QuestionData.Settings.QuestionDefault.QuestionSlide.BackButtonVisible) ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                                    NewSlide.Shapes["Back"].TextFrame.TextRange.Text = QuestionData.Settings.QuestionDefault.QuestionSlide.BackButtonText;
                                    index = 6;
                                    goto case 6;

                                case 6:
                                    sShapeTobeCopied = "QuestionIndex";
                                    NewSlide.Shapes["QuestionIndex"].Visible = ((QuestionData.Settings.Quiz.ShowQuestionIndex) ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                                    index = 7;
                                    goto case 7;

                                case 7:
                                    while (indexAnswers < QuestionData.Answers.Count)
                                    {
                                        if (QuestionData.Type == PqpQuestionType.TrueFalse ||
                                            QuestionData.Type == PqpQuestionType.MultipleChoice ||
                                            QuestionData.Type == PqpQuestionType.MultipleResponse)
                                        {
                                            PPT.Shape ShpAnswerGrop = null;
                                            bool bCorrect = (String.Compare(true.ToString(), QuestionData.Answers[indexAnswers].Key1, true) == 0);
                                            string sAnsShapeName = "AnsGroup" + QuestionData.Answers[indexAnswers].Id + bCorrect.ToString();
                                            sShapeTobeCopied = "AnsGroup" + bCorrect.ToString();
                                            try
                                            {
                                                ShpAnswerGrop = NewSlide.Shapes[sAnsShapeName];
                                            }
                                            catch
                                            {
                                                PPT.ShapeRange ansShape = NewSlide.Shapes["AnsGroup" + bCorrect.ToString()].Duplicate();
                                                ansShape.Name = sAnsShapeName;
                                                ShpAnswerGrop = NewSlide.Shapes[sAnsShapeName];
                                            }

                                            if (null != ShpAnswerGrop)
                                            {

                                                if (QuestionData.Type == PqpQuestionType.MultipleResponse)
                                                    ShpAnswerGrop.Tags.Add("PQP_SHAPE_TYPE", ((int)PqpQuestionShape.AnsGroupCheckBox).ToString());
                                                else
                                                    ShpAnswerGrop.Tags.Add("PQP_SHAPE_TYPE", ((int)PqpQuestionShape.AnsGroupRadioButton).ToString());

                                                PPT.Shape ShpAnswer = GetShapeFromGroupItem(ShpAnswerGrop, "AnsText");
                                                if (null != ShpAnswer) ShpAnswer.TextFrame.TextRange.Text = QuestionData.Answers[indexAnswers].Key2;
                                                ShpAnswerGrop.Tags.Add("PQP_ANSGROUP", true.ToString());

                                                ShpAnswerGrop.Left = AnswerPlacer.Answers[indexAnswers].Left;
                                                ShpAnswerGrop.Top = AnswerPlacer.Answers[indexAnswers].Top;
                                                string DynamicScript = "onClipEvent(load){ var DynamicExecuteCallbackId:Number; function DynamicExecuteCallback():Void " +
                                               "{  " +
                                               "if(this.SlideReff.RightMClips != undefined ) " +
                                               "{ " +
                                                                                                "clearInterval(DynamicExecuteCallbackId); this.SlideReff.RightMClips[" + indexAnswers +
                                                                                                "]=this;  this.CorrentAnswer = false; this.CorrectAnswer =" +
                                                                                                (QuestionData.Answers[indexAnswers].Key1.ToLower()) + "; this.AnswerID = '" +
                                                                                                QuestionData.Answers[indexAnswers].Id + "';" + "this.Index ='" + indexAnswers +
                                                                                                "'; " +
                                                                                                "}" +
                                                                                               "}; " +
                                                                                               "DynamicExecuteCallbackId = setInterval(this, \"DynamicExecuteCallback\", 20);};";
                                                ShpAnswerGrop.Tags.Add("PQP_DYNAMIC_SCRIPT", DynamicScript);
                                                shapeNames.Add(ShpAnswerGrop.Name);
                                            }

                                        }
                                        else if (QuestionData.Type == PqpQuestionType.Matching ||
                                                 QuestionData.Type == PqpQuestionType.Sequence)
                                        {
                                            PPT.Shape ShpAnswerLeft = null;
                                            PPT.Shape ShpAnswerRight = null;
                                            string sAnsLeftShapeName = "AnsGroupLeft" + QuestionData.Answers[indexAnswers].Id;
                                            string sAnsRightShapeName = "AnsGroupRight" + QuestionData.Answers[indexAnswers].Id;

                                            try
                                            {
                                                sShapeTobeCopied = "AnsGroupLeft";
                                                ShpAnswerLeft = NewSlide.Shapes[sAnsLeftShapeName];
                                            }
                                            catch
                                            {
                                                PPT.ShapeRange ansShape = NewSlide.Shapes["AnsGroupLeft"].Duplicate();
                                                ansShape.Name = sAnsLeftShapeName;
                                                ShpAnswerLeft = NewSlide.Shapes[sAnsLeftShapeName];
                                            }

                                            try
                                            {
                                                sShapeTobeCopied = "AnsGroupRight";
                                                ShpAnswerRight = NewSlide.Shapes[sAnsRightShapeName];
                                            }
                                            catch
                                            {
                                                PPT.ShapeRange ansShape = NewSlide.Shapes["AnsGroupRight"].Duplicate();
                                                ansShape.Name = sAnsRightShapeName;
                                                ShpAnswerRight = NewSlide.Shapes[sAnsRightShapeName];
                                            }

                                            if (null != ShpAnswerLeft)
                                            {
                                                if (PqpQuestionType.Sequence == QuestionData.Type)
                                                {
                                                    ShpAnswerLeft.TextFrame.TextRange.Text = (indexAnswers + 1).ToString() + ".";
                                                    ShpAnswerLeft.Tags.Add("PQP_SHAPE_TYPE", ((int)PqpQuestionShape.AnsGroupSequenceLeft).ToString());
                                                }
                                                else if (PqpQuestionType.Matching == QuestionData.Type)
                                                {
                                                    ShpAnswerLeft.TextFrame.TextRange.Text = QuestionData.Answers[indexAnswers].Key1;
                                                    ShpAnswerLeft.Tags.Add("PQP_SHAPE_TYPE", ((int)PqpQuestionShape.AnsGroupMatchingLeft).ToString());
                                                }

                                                ShpAnswerLeft.Left = AnswerPlacer.Answers[indexAnswers].Left;
                                                ShpAnswerLeft.Top = AnswerPlacer.Answers[indexAnswers].Top;
                                                ShpAnswerLeft.Tags.Add("PQP_ANSGROUP", true.ToString());
                                                shapeNames.Add(ShpAnswerLeft.Name);
                                            }

                                            if (null != ShpAnswerRight)
                                            {
                                                if (PqpQuestionType.Sequence == QuestionData.Type)
                                                    ShpAnswerRight.Tags.Add("PQP_SHAPE_TYPE", ((int)PqpQuestionShape.AnsGroupSequenceRight).ToString());
                                                else if (PqpQuestionType.Matching == QuestionData.Type)
                                                    ShpAnswerRight.Tags.Add("PQP_SHAPE_TYPE", ((int)PqpQuestionShape.AnsGroupMatchingRight).ToString());

                                                ShpAnswerRight.TextFrame.TextRange.Text = QuestionData.Answers[indexAnswers].Key2;
                                                ShpAnswerRight.Left = AnswerPlacer.Answers[indexAnswers].RightShapeLeft;
                                                ShpAnswerRight.Top = AnswerPlacer.Answers[indexAnswers].RightShapeTop;
                                                ShpAnswerRight.Tags.Add("PQP_ANSGROUP", true.ToString());
                                                shapeNames.Add(ShpAnswerRight.Name);
                                            }
                                        }

                                        indexAnswers++;
                                    }


                                    // Remove unnecessary shapes
                                    List<PPT.Shape> unnecessaryShapeNames = new List<PPT.Shape>();
                                    foreach (PPT.Shape shape in NewSlide.Shapes)
                                    {
                                        try
                                        {
                                            string s = shape.Tags["PQP_ANSGROUP"].ToString();
                                            if ((string.Compare(s, true.ToString(), true) == 0) && (!shapeNames.Contains(shape.Name)))
                                            {
                                                unnecessaryShapeNames.Add(shape);
                                            }
                                        }
                                        catch{}
                                    }

                                    foreach (PPT.Shape shape in unnecessaryShapeNames)
                                    {
                                        shape.Delete();
                                    }

                                    break;

                                default:
                                    break;
                            }
                            break;
                        }
                        catch
                        {
                            bTryAgain = true;
                        }
                        if (bTryAgain)
                        {
                            iTryCount++;
                            if (iTryCount >= MAX_TRY_COUNT)
                            {
                                break;
                            }
                            if (!SlideExist(sQuestionType, QuestionData.PresentationName))
                                InsertSlideFromFile(0, (int)QuestionData.Type, sFile, sQuestionType, QuestionData.PresentationName);

                            InsertShape(sShapeTobeCopied, sQuestionType, NewSlide.Name, QuestionData.PresentationName);
                            continue;
                        }
                    }
                    throw new PqpQuizException("Questin slide creation failure.");
                }

            }
            catch { }
        }

        /// <summary>
        /// Creates or Updates "Correct" Slide
        /// </summary>
        static void CreateOrUpdateCorrectSlide(object question)
        {
            PPT.Slide NewSlide = null;
            int iTryCount = 0;
            bool bSlideExist = false;

            try
            {
                PQP_QuestionInfo QuestionData = (PQP_QuestionInfo)question;
                string sFile = Path.Combine(Path.GetTempPath(), "solvanex.pqp.temp", Path.GetFileNameWithoutExtension(QuestionData.Settings.Template.PQPLayout) + ".PPT");
                PPT.Application ReffPptApplication = GetActivePowerPoint();
                PPT.Presentation ReffPptPresentation = null;

                try
                {
                    ReffPptPresentation = ReffPptApplication.Presentations[QuestionData.PresentationName] as PPT.Presentation;
                }
                catch
                {
                    ReffPptPresentation = ReffPptApplication.ActivePresentation;
                }
				
                if (PqpQuestionFlag.Edited == QuestionData.Flag)
                {
                    bSlideExist = SlideExist(QuestionData.Id + "CSlide", QuestionData.PresentationName);
                    if (bSlideExist)
                        NewSlide = ReffPptPresentation.Slides[QuestionData.Id + "CSlide"];
                }

                if (PqpQuestionFlag.New == QuestionData.Flag || !bSlideExist)
                {
                    lock (m_CorrectSlideLock)
                    {
                        if (SlideExist("SlideCorrect", QuestionData.PresentationName))
                        {
                            NewSlide = ReffPptPresentation.Slides["SlideCorrect"].Duplicate()[1];
                        }
                        else
                        {
                            InsertSlideFromFile(0, 7, sFile, "SlideCorrect", QuestionData.PresentationName);
                            NewSlide = ReffPptPresentation.Slides["SlideCorrect"].Duplicate()[1];
                        }
                    }
                }

                if (null != NewSlide)
                {
                    bool bTryAgain = false;
                    string sShapeTobeCopied = null;
                    int index = 1;
                    while (true)
                    {
                        bTryAgain = false;
                        sShapeTobeCopied = null;
                        try
                        {
                            switch (index)
                            {
                                case 1:
                                    NewSlide.Name = QuestionData.Id + "CSlide";
                                    NewSlide.Tags.Add("PQP_CORRECTSLIDE", true.ToString());
                                    NewSlide.Tags.Add("PQP_SLIDE", true.ToString());
                                    index = 2;
                                    goto case 2;
                                case 2:
                                    sShapeTobeCopied = "Header";
                                    NewSlide.Shapes["Header"].TextFrame.TextRange.Text = QuestionData.CorrectMSG;
                                    index = 3;
                                    goto case 3;
                                case 3:
                                    sShapeTobeCopied = "Message";
                                    NewSlide.Shapes["Message"].TextFrame.TextRange.Text = QuestionData.CorrectMSGDescrip;
                                    index = 4;
                                    goto case 4;
                                case 4:
                                    sShapeTobeCopied = "Next";
                                    NewSlide.Shapes["Next"].Visible = ((QuestionData.Settings.QuestionDefault.CorrectSlide.NextButtonVisible) ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                                    NewSlide.Shapes["Next"].TextFrame.TextRange.Text = QuestionData.Settings.QuestionDefault.CorrectSlide.NextButtonText;
                                    index = 5;
                                    goto case 5;
                                case 5:
                                    sShapeTobeCopied = "Back";
                                    NewSlide.Shapes["Back"].Visible = ((QuestionData.Settings.QuestionDefault.CorrectSlide.BackButtonVisible) ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                                    NewSlide.Shapes["Back"].TextFrame.TextRange.Text = QuestionData.Settings.QuestionDefault.CorrectSlide.BackButtonText;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        }
                        catch
                        {
                            bTryAgain = true;
                        }
                        if (bTryAgain)
                        {
                            iTryCount++;
                            if (iTryCount >= MAX_TRY_COUNT)
                            {
                                break;
                            }
                            if (!SlideExist("SlideCorrect", QuestionData.PresentationName))
                                InsertSlideFromFile(0, 7, sFile, "SlideCorrect", QuestionData.PresentationName);

                            InsertShape(sShapeTobeCopied, "SlideCorrect", NewSlide.Name, QuestionData.PresentationName);
                            continue;
                        }
                    }
                    throw new PqpQuizException("Correct slide creation failure.");
                }

            }
            catch { }
        }

        /// <summary>
        /// Creates or Updates "Wrong" Slide
        /// </summary>
        static void CreateOrUpdateWrongSlide(object question)
        {
            PPT.Slide NewSlide = null;
            int iTryCount = 0;
            bool bSlideExist = false;

            try
            {
                PQP_QuestionInfo QuestionData = (PQP_QuestionInfo)question;
                string sFile = Path.Combine(Path.GetTempPath(), "solvanex.pqp.temp", Path.GetFileNameWithoutExtension(QuestionData.Settings.Template.PQPLayout) + ".PPT");
                PPT.Application ReffPptApplication = GetActivePowerPoint();

                PPT.Presentation ReffPptPresentation = null;
                try
                {
                    ReffPptPresentation = ReffPptApplication.Presentations[QuestionData.PresentationName] as PPT.Presentation;
                }
                catch
                {
                    ReffPptPresentation = ReffPptApplication.ActivePresentation;
                }

                if (PqpQuestionFlag.Edited == QuestionData.Flag)
                {
                    bSlideExist = SlideExist(QuestionData.Id + "WSlide", QuestionData.PresentationName);
                    if (bSlideExist)
                        NewSlide = ReffPptPresentation.Slides[QuestionData.Id + "WSlide"];
                }

                if (PqpQuestionFlag.New == QuestionData.Flag || !bSlideExist)
                {
                    lock (m_WrongSlideLock)
                    {
                        if (SlideExist("SlideWrong", QuestionData.PresentationName))
                        {
                            NewSlide = ReffPptPresentation.Slides["SlideWrong"].Duplicate()[1];
                        }
                        else
                        {
                            InsertSlideFromFile(0, 8, sFile, "SlideWrong", QuestionData.PresentationName);
                            NewSlide = ReffPptPresentation.Slides["SlideWrong"].Duplicate()[1];
                        }
                    }
                }

                if (null != NewSlide)
                {
                    bool bTryAgain = false;
                    string sShapeTobeCopied = null;
                    int index = 1;
                    while (true)
                    {
                        bTryAgain = false;
                        sShapeTobeCopied = null;
                        try
                        {
                            switch (index)
                            {
                                case 1:
                                    NewSlide.Name = QuestionData.Id + "WSlide";
                                    NewSlide.Tags.Add("PQP_WRONGSLIDE", true.ToString());
                                    NewSlide.Tags.Add("PQP_SLIDE", true.ToString());
                                    index = 2;
                                    goto case 2;
                                case 2:
                                    sShapeTobeCopied = "Header";
                                    NewSlide.Shapes["Header"].TextFrame.TextRange.Text = QuestionData.WrongMSG;
                                    index = 3;
                                    goto case 3;
                                case 3:
                                    sShapeTobeCopied = "Message";
                                    NewSlide.Shapes["Message"].TextFrame.TextRange.Text = QuestionData.WrongMSGDescrip;
                                    index = 4;
                                    goto case 4;
                                case 4:
                                    sShapeTobeCopied = "Next";
                                    NewSlide.Shapes["Next"].Visible = ((QuestionData.Settings.QuestionDefault.WrongSlide.NextButtonVisible) ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                                    NewSlide.Shapes["Next"].TextFrame.TextRange.Text = QuestionData.Settings.QuestionDefault.WrongSlide.NextButtonText;
                                    index = 5;
                                    goto case 5;
                                case 5:
                                    sShapeTobeCopied = "Back";
                                    NewSlide.Shapes["Back"].Visible = ((QuestionData.Settings.QuestionDefault.WrongSlide.BackButtonVisible) ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                                    NewSlide.Shapes["Back"].TextFrame.TextRange.Text = QuestionData.Settings.QuestionDefault.WrongSlide.BackButtonText;
                                    break;

                                default:
                                    break;
                            }
                            break;
                        }
                        catch
                        {
                            bTryAgain = true;
                        }
                        if (bTryAgain)
                        {
                            iTryCount++;
                            if (iTryCount >= MAX_TRY_COUNT)
                            {
                                break;
                            }
                            if (!SlideExist("SlideWrong", QuestionData.PresentationName))
                                InsertSlideFromFile(0, 8, sFile, "SlideWrong", QuestionData.PresentationName);

                            InsertShape(sShapeTobeCopied, "SlideWrong", NewSlide.Name, QuestionData.PresentationName);
                            continue;
                        }
                    }
                    throw new PqpQuizException("Wrong slide creation failure.");
                }

            }
            catch { }
        }

        static public event PQP_Presentation.LoadHandler onQuestionLoaded;
        public delegate void LoadHandler(PQP_QuizQuestion Question);

        /// <summary>
        /// Creates or Updates Quiz Slides
        /// </summary>
        static public void CreateOrUpdateQuizSlides(object Question)
        {
            PQP_QuestionInfo QuizQuestion = (PQP_QuestionInfo)Question;

            CreateOrUpdateQuestionSlide(Question);
            if (QuizQuestion.Settings.Quiz.QuickResultOnEachSubmit)
            {
                CreateOrUpdateCorrectSlide(Question);
                CreateOrUpdateWrongSlide(Question);
            }

            QuizQuestion.SetManulalEvent();
            onQuestionConverted(QuizQuestion.Id);
        }
        #endregion
    }
}
