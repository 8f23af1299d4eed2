namespace Crypto
{
    /// <summary>
    /// Holds quiz settings as separate fields behind plain get/set properties. No property checks
    /// its value or ties it to another property, so MaximumScore is not worked out from
    /// SorePerQuestion and TotalNumberOfQuestions, and PassRate is not checked against
    /// MaximumScore.
    /// </summary>
    class QuizSettings
    {
        private float passRate;

        private float scorePerQuestion;

        private float maximumScore;

        private int totalNumberOfQuestions;

        private bool showResultSlide;

        private bool showCorrectNWrongSlide;

        private bool showReview;

        private string quizDescription;

        private string templatePath;

        private string templateName;

        private bool valuesAdded;

        private string quizInfo;

        /// <summary>
        /// Sets each value through its property setter. Numbers start at zero and flags at false.
        /// The strings start empty, except TemplateName, which is not assigned here and so starts
        /// as null.
        /// </summary>
        public QuizSettings()
        {
            PassRate = 0;
            SorePerQuestion = 0;
            MaximumScore = 0;
            TotalNumberOfQuestions = 0;
            ShowResultSlide = false;
            ShowReview = false;
            ShowCorrectNWrongSlide = false;
            QuizDescription = "";
            TemplatePath = "";
            ValuesAdded = false;
            QuizInfo = "";
        }

        /// <summary>
        /// Any float is stored as given, including negative values or NaN, because the setter has
        /// no range check.
        /// </summary>
        public float PassRate
        {
            get
            {
                return passRate;
            }
            set
            {
                passRate = value;
            }
        }

        /// <summary>
        /// Reads and writes the scorePerQuestion field, so callers must use this property name even
        /// though it is spelled differently from the field.
        /// </summary>
        public float SorePerQuestion
        {
            get
            {
                return scorePerQuestion;
            }
            set
            {
                scorePerQuestion = value;
            }
        }

        public float MaximumScore
        {
            get
            {
                return maximumScore;
            }
            set
            {
                maximumScore = value;
            }
        }

        /// <summary>
        /// Zero and negative counts are accepted as they are, so code that divides by this value
        /// must handle zero itself.
        /// </summary>
        public int TotalNumberOfQuestions
        {
            get
            {
                return totalNumberOfQuestions;
            }
            set
            {
                totalNumberOfQuestions = value;
            }
        }

        public bool ShowResultSlide
        {
            get
            {
                return showResultSlide;
            }
            set
            {
                showResultSlide = value;
            }
        }

        public bool ShowCorrectNWrongSlide
        {
            get
            {
                return showCorrectNWrongSlide;
            }
            set
            {
                showCorrectNWrongSlide = value;
            }
        }

        public bool ShowReview
        {
            get
            {
                return showReview;
            }
            set
            {
                showReview = value;
            }
        }

        public string QuizDescription
        {
            get
            {
                return quizDescription;
            }
            set
            {
                quizDescription = value;
            }
        }

        /// <summary>
        /// Stores the string as given, including null or a path that does not exist; nothing here
        /// checks it against the file system.
        /// </summary>
        public string TemplatePath
        {
            get
            {
                return templatePath;
            }
            set
            {
                templatePath = value;
            }
        }

        public string TemplateName
        {
            get
            {
                return templateName;
            }
            set
            {
                templateName = value;
            }
        }

        /// <summary>
        /// This flag is a plain stored value; after the constructor sets it to false, nothing in
        /// this class changes it.
        /// </summary>
        public bool ValuesAdded
        {
            get
            {
                return valuesAdded;
            }
            set
            {
                valuesAdded = value;
            }
        }

        public string QuizInfo
        {
            get
            {
                return quizInfo;
            }
            set
            {
                quizInfo = value;
            }
        }

    }
}
