 

/*
 * Root object of the quiz import/export model; Questions starts as an empty collection rather than
 * null.
 */
namespace ZendaVik.PowerQuizPoint.ImportExportUtility
{
    #region PqpXmlQuiz.
    public class PqpXmlQuiz
    {

        private Questions _questions = new Questions();

        public Questions Questions
        {
            get { return _questions; }
            set { _questions = value; }
        }
    }
    #endregion
}
