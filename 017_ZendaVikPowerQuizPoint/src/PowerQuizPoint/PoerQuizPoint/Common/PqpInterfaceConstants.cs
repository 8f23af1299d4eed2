/*
 * Fixed user-facing strings: default text for a newly created question of each type and labels for
 * the tree menu entries.
 */
namespace ZendaVik.PowerQuizPoint.Common
{
    public class PqpInterfaceConstants
    {
        #region New Question Text
        /// <summary>
        /// One default text per question type; these are display text only, separate from the slide
        /// and tag name constants in PqpConstants.
        /// </summary>
        public const string DefaultTrueFalseQuestion = "New True/False question";
        public const string DefaultMultiChoiceQuestion = "New Multiple choice question";
        public const string DefaultMultiResponseQuestion = "New Multiple response question";
        public const string DefaultMatchingQuestion = "New Matching question";
        public const string DefaultSequenceQuestion = "New Sequnce question";
        #endregion
        #region Add-In Tree Menu Itmes
        public const string LabelTrueFalseQuestion   = "True/False type question"; 
        public const string LabelMutipleChoiceQuestion = "Multiple choice type question" ; 
        public const string LabelMutiRespondQuestion = "Multiple response type question" ; 
        public const string LabelMatching = "Matching type question" ; 
        public const string LabelSequnce = "Sequnce type question" ; 
        #endregion
    }
}
