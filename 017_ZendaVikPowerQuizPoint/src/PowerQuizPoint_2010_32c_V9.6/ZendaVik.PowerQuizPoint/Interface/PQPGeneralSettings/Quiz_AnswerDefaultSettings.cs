/*
 * Holds answer defaults as public fields: CheckOn starts false, and both answer-key texts start
 * unset.
 */
namespace ZendaVik.PowerQuizPoint.Interface
{
    class AnswerDefaultSettings
    {
        #region default user settings for quiz settings

        public bool CheckOn = false;
        public AnswerDefaultSettings()
        {

        }
        public string AnswerKey1Text;
        public string AnswerKey2Text;
        #endregion
    }

}
