namespace ZendaVik.TelneRex.Quiz {
    using System;
    using System.Collections.Generic;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class QuizDetails {

        /// <remarks/>
        public Settings Settings { get; set; }

        /// <remarks/>
        public Question CurrentQuestion { get; set; }

        /// <remarks/>
        public QuizInfo QuizInfo { get; set; }

        public QuizDetails() {
            this.Settings = new Settings();
            this.CurrentQuestion = new Question();
            this.QuizInfo = new QuizInfo();
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class QuizInfo {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string QuizDescription { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int TotalQuestions { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float MaxScore { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float PassRate { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int AttemptsCount { get; set; }


        public QuizInfo() {
        }

        public QuizInfo(string quizInfoXml) {
            if (string.IsNullOrEmpty(quizInfoXml) || quizInfoXml.Length <= 0) return;
            var quizInfo = (QuizInfo)XmlHandler.DeSerializeAndLoadFromXmlString(quizInfoXml, typeof(QuizInfo));
            if (quizInfo == null) return;

            this.QuizDescription = quizInfo.QuizDescription;
            this.TotalQuestions = quizInfo.TotalQuestions;
            this.MaxScore = quizInfo.MaxScore;
            this.PassRate = quizInfo.PassRate;
            this.AttemptsCount = quizInfo.AttemptsCount;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Question {

        private PqpQuestionType pqpQuestionTypeField;

        private string textField;

        private float scoreField;

        private int indexField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PqpQuestionType Type {
            get {
                return this.pqpQuestionTypeField;
            }
            set {
                this.pqpQuestionTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Score {
            get {
                return this.scoreField;
            }
            set {
                this.scoreField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DataStringInShortForm {
            get {
                this.CreateDataStringInShortForm();
                return this._dataString;
            }
            set {
                this._dataString = value;
            }
        }
        private string _dataString;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SequenceOption", typeof(SequenceOption))]
        [System.Xml.Serialization.XmlElementAttribute("ObjectiveTypeOption", typeof(ObjectiveTypeOption))]
        [System.Xml.Serialization.XmlElementAttribute("MatchingOption", typeof(MatchingOption))]
        public List<Option> AnserOptions { get; set; }

        public Question() {
            this.Type = PqpQuestionType.TrueFalse;
            this.Score = 0;
            this.AnserOptions = new List<Option>();
        }

        private void CreateDataStringInShortForm() {
            this._dataString = string.Empty;
            this._dataString += this.Index.ToString("0000;;0");
            this._dataString += this.Score.ToString("00;;1");
            switch (this.Type) {
                case PqpQuestionType.TrueFalse:
                    this._dataString += 1;
                    break;
                case PqpQuestionType.MultipleChoice:
                    this._dataString += 2;
                    break;
                case PqpQuestionType.MultipleResponse:
                    this._dataString += 3;
                    break;
                case PqpQuestionType.Sequence:
                    this._dataString += 4;
                    break;
                case PqpQuestionType.Matching:
                    this._dataString += 5;
                    break;
            }
            this._dataString += this.AnserOptions.Count.ToString("00");
            foreach (var answerOption in this.AnserOptions) {
                if (answerOption.GetType() == typeof(ObjectiveTypeOption)) {
                    var option = (ObjectiveTypeOption)answerOption;
                    this._dataString += option.Value == PqpAnsOption.Wrong ? 1 : 2;
                }
                else if (answerOption.GetType() == typeof(SequenceOption)) {
                    var option = (SequenceOption)answerOption;
                    this._dataString += option.CorrectIndex.ToString("00");
                }
                else if (answerOption.GetType() == typeof(MatchingOption)) {
                    var option = (MatchingOption)answerOption;
                    this._dataString += option.CorrectIndex.ToString("00");
                }
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public abstract class Option {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AnswerText { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ShapeId { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ObjectiveTypeOption : Option {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PqpAnsOption Value { get; set; }

        public ObjectiveTypeOption() {
            this.Value = PqpAnsOption.Wrong;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class SequenceOption : Option {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int CorrectIndex { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int CurrentIndex { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float ShapeTop { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class MatchingOption : Option {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RightShapeAnswerText { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RightShapeId { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int CorrectIndex { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int CurrentIndex { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float ShapeTop { get; set; }
    }
}
