using System;
using System.Collections;

namespace ZendaVik.PowerQuizPoint.ImportExportUtility
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class MatchTypeAnswers : CollectionBase
    {
        [System.Xml.Serialization.XmlArrayItemAttribute("Answer", IsNullable = false)]
        public MatchTypeAnswer this[int index]
        {
            get { return (MatchTypeAnswer)List[index]; }
            set { List[index] = value; }
        }


        /// <summary>
        /// To add element to customized arraylist...
        /// </summary>
        /// <param name="answer"></param>
        public void Add(MatchTypeAnswer answer)
        {
            List.Add(answer);
        }
        public void Add(string text, string match)
        {
            var answer = new MatchTypeAnswer();
            answer.Text = text;
            answer.Match = match;
            List.Add(answer);
        }
        public void Insert(int index, MatchTypeAnswer value)
        {
            List.Insert(index, value);
        }
    }

}
