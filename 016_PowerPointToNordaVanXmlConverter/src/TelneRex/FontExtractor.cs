/*
 * Builds a Fonts collection describing the embedded fonts of a published presentation folder, in
 * one of two layouts. GetFontInfo2007 reads ppt\presentation.xml and adds one Font per regular,
 * italic, bold or boldItalic child of each embeddedFont, keyed by its relationship id. It then
 * streams ppt\_rels\presentation.xml.rels to turn each matching id into a file path under
 * ppt\fonts. GetFontInfo2003 instead scans master03_stylesheet.css line by line for @font-face
 * blocks, taking the decoration from style and weight and the id from the src url. It returns an
 * empty collection when that CSS file is absent.
 */
using System.IO;
using System.Xml;
using ZendaVik.TelneRex;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
  class FontExtractor
  {
    #region Methods

    public static Fonts GetFontInfo2007(string publishedPresFolderPath)
    {
      Fonts fonts = new Fonts();
      XmlDocument xmlPresentation = new XmlDocument();
      // A null resolver keeps the loader from fetching external DTDs or entities referenced by the
      // file.
      xmlPresentation.XmlResolver = null;
      xmlPresentation.Load(Path.Combine(publishedPresFolderPath, "ppt\\presentation.xml"));
      XmlNamespaceManager xmlNameSpaceManager = new XmlNamespaceManager(xmlPresentation.NameTable);
      // The manager serves only the XPath query; later lookups such as embeddedFont["p:font"] and
      // Attributes["r:id"] match the qualified names as written in the file, so they rely on the
      // document using exactly the p and r prefixes.
      xmlNameSpaceManager.AddNamespace("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
      xmlNameSpaceManager.PushScope();
      xmlNameSpaceManager.AddNamespace("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      XmlNodeList embeddedFonts = xmlPresentation.SelectNodes("p:presentation/p:embeddedFontLst/p:embeddedFont", xmlNameSpaceManager);
      if (embeddedFonts != null)
      {
        foreach (XmlNode embeddedFont in embeddedFonts)
        {
          XmlElement fontElem = (XmlElement)embeddedFont["p:font"];
          if (fontElem != null)
          {
            string fontName = fontElem.Attributes["typeface"].Value;
            // Each case looks up the first child with that name rather than using fontElement, so
            // two children with the same name both add a Font carrying the first one's id.
            for (int i = 0; i < embeddedFont.ChildNodes.Count; i++)
            {
              XmlNode fontElement = embeddedFont.ChildNodes.Item(i);
              if (fontElement != null)
              {
                switch (fontElement.Name)
                {
                  case "p:regular":
                    XmlElement regularElem = (XmlElement)embeddedFont["p:regular"];
                    if (regularElem == null)
                      continue;
                    string id = regularElem.Attributes["r:id"].Value;
                    Font regularFont = new Font()
                    {
                      Name = fontName,
                      Decoration = Decoration.Regular,
                      Id = id,
                    };

                    fonts.Add(regularFont);
                    break;
                  case "p:italic":
                    XmlElement italicElem = (XmlElement)embeddedFont["p:italic"];
                    if (italicElem == null)
                      continue;
                    id = italicElem.Attributes["r:id"].Value;
                    Font italicFont = new Font()
                    {
                      Name = fontName,
                      Decoration = Decoration.Italic,
                      Id = id,
                    };

                    fonts.Add(italicFont);
                    break;
                  case "p:bold":
                    XmlElement boldElem = (XmlElement)embeddedFont["p:bold"];
                    if (boldElem == null)
                      continue;
                    id = boldElem.Attributes["r:id"].Value;
                    Font boldFont = new Font()
                    {
                      Name = fontName,
                      Decoration = Decoration.Bold,
                      Id = id,
                    };

                    fonts.Add(boldFont);
                    break;
                  case "p:boldItalic":
                    XmlElement boldItalicElem = (XmlElement)embeddedFont["p:boldItalic"];
                    if (boldItalicElem != null)
                    {
                      id = boldItalicElem.Attributes["r:id"].Value;
                      Font boldItalicFont = new Font()
                      {
                        Name = fontName,
                        Decoration = Decoration.BoldItalic,
                        Id = id,
                      };

                      fonts.Add(boldItalicFont);
                    }
                    break;
                }
              }
            }
          }
        }
      }

      // Matches the rels file's Relationship elements against the ids collected above.
      XmlTextReader xmlTextReader = new XmlTextReader(Path.Combine(publishedPresFolderPath, "ppt\\_rels\\presentation.xml.rels"));
      xmlTextReader.XmlResolver = null;
      while (xmlTextReader.Read())
      {
        if (xmlTextReader.NodeType == XmlNodeType.Element && xmlTextReader.Name == "Relationship")
        {
          string id = xmlTextReader["Id"];
          // Only relationships whose Id resolves to a collected font get a path.
          if (fonts[id] != null)
          {
            // Substring(6) drops the first six characters of Target, e.g. "fonts/x.fntdata"
            // becomes "x.fntdata", before appending it under ppt\fonts.
            fonts[id].FilePath = publishedPresFolderPath + "\\ppt\\fonts\\" + xmlTextReader["Target"].Substring(6);
          }
        }
      }

      return fonts;
    }

    public static Fonts GetFontInfo2003(string publishedPresFolderPath)
    {
      Fonts fonts = new Fonts();
      if (!File.Exists(Path.Combine(publishedPresFolderPath, "master03_stylesheet.css")))
        return fonts;

      // These are declared outside the loop, so a block whose style, weight or src line is missing
      // reuses the previous block's value.
      string name = string.Empty;
      string style = string.Empty;
      string weight = string.Empty;
      string filePath = string.Empty;
      string id = string.Empty;
      StreamReader sr = new StreamReader(Path.Combine(publishedPresFolderPath, "master03_stylesheet.css"));
      while (!sr.EndOfStream)
      {
        string content = sr.ReadLine();
        // The line must equal "@font-face" exactly, with no brace or surrounding spaces on it.
        if (content == "@font-face")
        {
          Decoration decoration = Decoration.Regular;
          content = sr.ReadLine();
          if (content != null && content.Contains("font-family:"))
          {
            // Expects font-family, font-style and font-weight on consecutive lines, each ending in
            // one character that is cut off, e.g. font-family:"Arial"; gives "Arial"; then "Arial"
            // then Arial.
            name = content.Substring(content.IndexOf("font-family:") + "font-family:".Length);
            name = name.Substring(0, name.Length - 1);
            name = name.Trim('"');
            content = sr.ReadLine();
            if (content != null)
            {
              style = content.Substring(content.IndexOf("font-style:") + "font-style:".Length);
              style = style.Substring(0, style.Length - 1);
            }
            content = sr.ReadLine();
            if (content != null)
            {
              weight = content.Substring(content.IndexOf("font-weight:") + "font-weight:".Length);
              weight = weight.Substring(0, weight.Length - 1);
            }
            // Any style other than italic or normal leaves the decoration Regular; italic with
            // weight bold gives BoldItalic.
            switch (style)
            {
              case "italic":
                decoration = (weight != "bold") ? Decoration.Italic : Decoration.BoldItalic;
                break;
              case "normal":
                decoration = (weight != "bold") ? Decoration.Regular : Decoration.Bold;
                break;
            }

            // Skips ahead to the src:url line; at end of stream the last line read is used as it
            // stands.
            while (content != null && !sr.EndOfStream && !content.Contains("src:url"))
            {
              content = sr.ReadLine();
            }
            if (content != null)
            {
              // The path is the text between the first two double quotes; the id is the three
              // characters at positions 4 to 6 of that relative path.
              filePath = content.Substring(content.IndexOf("\"") + 1);
              filePath = filePath.Substring(0, filePath.IndexOf("\""));
              id = filePath.Substring(4, 3);
              filePath = Path.Combine(publishedPresFolderPath, filePath);
            }

            Font font = new Font()
            {
              Name = name,
              Decoration = decoration,
              FilePath = filePath,
              Id = id
            };

            // Every @font-face block with a font-family line adds exactly one Font.
            fonts.Add(font);
          }
        }
      }
      return fonts;
    }
    #endregion
  }
}
