/*
 * Writes slide notes as XML, with a SlideNotes root holding one Note element per slide that
 * carries its slide index, and reads such a file back. Writing and reading use separate objects.
 * Create must run before AddNote and SaveFile. OpenDoc must load a file before either lookup runs.
 */
using System;
using System.Xml;
using ZendaVik.Utils.Xml;

namespace ZendaVik.PowerFlashPointSdk.Common.PfpXmlGenerator
{
   public class SlideNotesXmlManip
   {
      public const string NodeSlideNotes = "SlideNotes";
      public const string NodeNote = "Note";
      public const string AttribSlideIndex = "sldIndex";
      private XMLDocWriter xmlDocWriter;
      private XMLDocReader xmlDocReader;

      public SlideNotesXmlManip()
      {
         xmlDocWriter = new XMLDocWriter();
         xmlDocReader = new XMLDocReader();
      }

      public void Create()
      {
         xmlDocWriter.CreateRootNode(NodeSlideNotes);
      }

      public void AddNote(int sldIndex, string sldNote)
      {
         // Moves back to the root first, so each Note goes under SlideNotes wherever the writer
         // was last pointing.
         xmlDocWriter.SetRootAsCurrentNode();
         xmlDocWriter.AddChildNode(NodeNote, true);
         xmlDocWriter.AddAttribute(AttribSlideIndex, sldIndex.ToString());
         xmlDocWriter.AddInnerText(sldNote);
      }

      public void SaveFile(string fileNameWithPath)
      {
         xmlDocWriter.SaveDocument(fileNameWithPath);
      }

      public string GetSlideNotesBySlideIndex(int slideIndex)
      {
         string sldNote = "";
         XmlNodeList noteNodes = xmlDocReader.xmlDocumentObject.DocumentElement.ChildNodes;
         if (noteNodes != null)
         {
            // Scans in document order and keeps the first Note whose sldIndex matches. If none
            // matches, it returns the empty string. A non-numeric sldIndex makes Int32.Parse
            // throw.
            for (int i = 0; i < noteNodes.Count; i++)
            {
               string value = noteNodes.Item(i).Attributes.GetNamedItem(AttribSlideIndex).Value;
               if (Int32.Parse(value) == slideIndex)
               {
                  sldNote = noteNodes.Item(i).InnerText;
                  break;
               }
            }
         }
         return sldNote;
      }

      public void OpenDoc(string fileName)
      {
         xmlDocReader.LoadDocument(fileName);
      }

      public string GetSlideNotesByNodeIndex(int index)
      {
         string sldNote = "";
         XmlNodeList noteNodes = xmlDocReader.xmlDocumentObject.DocumentElement.ChildNodes;
         if (noteNodes != null)
         {
            // The index is 1-based, so index 1 reads the first Note, Item(0).
            sldNote = noteNodes.Item(index - 1).InnerText;
         }
         return sldNote;
      }
   }
}
