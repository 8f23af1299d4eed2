namespace ZendaVik.PowerQuizPoint.PQPCommon
{
    /// <summary>
    /// スライドタイプ
    /// </summary>
    public enum PQPSlideType
    {
        /// <summary>
        /// 問題
        /// </summary>
        QuestionSlide = 1,
        /// <summary>
        /// ハズレ
        /// </summary>
        WrongSlide = 2,
        /// <summary>
        /// 正解
        /// </summary>
        CorrectSlide = 3,
        /// <summary>
        /// 開始画面スライド
        /// </summary>
        BeginSlide = 4,
        /// <summary>
        /// 得点画面スライド
        /// </summary>
        ScoreSlide = 5,
    }
}
