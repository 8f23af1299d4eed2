// Written from the callers (PQP_Quiz, Quiz.cs, PqpGneralFunctions).
using System;

namespace ZendaVik.PowerQuizPoint.Common
{
    public enum PqpQuestionFlag
    {
        New,
        Loaded,
        Edited
    }

    public enum PqpFileType
    {
        Xml,
        Ppt,
        Pptx
    }

    public class PqpGneralFunctionsException : ApplicationException
    {
        public PqpGneralFunctionsException(string message) : base(message)
        {
        }
    }

    // TelneRex's XmlHandler (SerializeAndSaveAsXml, DeSerializeAndLoadFromXml) under PQP's name.
    public class PqpXmlHandler : ZendaVik.TelneRex.XmlHandler
    {
    }
}
