namespace ZendaVik.PowerQuizPoint.PQPCommon
{
    /// <summary>
    /// 定数クラス
    /// </summary>
    public class PQPConstants
    {
        /// <summary>
        /// スライド情報タグ名
        /// </summary>
        public const string PQPSlideInfoTagname = "PQP_SLIDE_INFO";

        /// <summary>
        /// スライド情報タグ値：問題スライド
        /// </summary>
        public const string PQPSlideInfoTagValueQuestion = "PQP_QuestionSlide";

        /// <summary>
        /// スライド情報タグ値：外れスライド
        /// </summary>
        public const string PQPSlideInfoTagValueWrong = "PQP_WrongSlide";

        /// <summary>
        /// スライド情報タグ値：正解スライド
        /// </summary>
        public const string PQPSlideInfoTagValueCorrect = "PQP_CorrectSlide";

        /// <summary>
        /// スライド情報タグ値：開始画面スライド
        /// </summary>
        public const string PQPSlideInfoTagValueBegin = "PQP_BeginSlide";

        /// <summary>
        /// スライド情報タグ値：得点スライド
        /// </summary>
        public const string PQPSlideInfoTagValueScore = "PQP_ScoreSlide";

        /// <summary>
        /// 得点板ムービー名
        /// </summary>
        public const string PQPScoreMovieName = "PQPScoreMovie.swf";

        /// <summary>
        /// 得点板ムービーXML名
        /// </summary>
        public const string PQPScoreMovieXmlName = "PQPScoreMovie.xml";

        /// <summary>
        /// Val問題数
        /// </summary>
        public const string PQPQuestionsCountValShapeName = "ValQuestions";

        /// <summary>
        /// Val問題ごと得点
        /// </summary>
        public const string PQPScorePerQuestionValShapeName = "ValPerQuestion";

        /// <summary>
        /// Val正解数
        /// </summary>
        public const string PQPCorrectAnswerCountValShapeName = "ValCorrect";

        /// <summary>
        /// Valミス数
        /// </summary>
        public const string PQPWrongAnswerCountValShapeName = "ValWrong";

        /// <summary>
        /// Val得点
        /// </summary>
        public const string PQPTotalScoreValShapeName = "ValScore";

    }
}
