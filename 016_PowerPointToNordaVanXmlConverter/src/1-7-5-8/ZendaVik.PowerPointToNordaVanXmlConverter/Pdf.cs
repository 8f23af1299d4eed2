/*
 * Holds the data for one font: a list of names, a name, an actual name, a font file path and a
 * decoration value. Every member is a plain getter and setter with no checks, so values stay null
 * or default until assigned. Names can be set only from inside the assembly.
 */
using System.Collections.Generic;

namespace AnimationConversion
{
class FontInfo2
    {
		List<string> names;
		string name;
		string actualName;
		string fontPath;
		ZendaVik.TelneRex.Decoration decoration;

		public FontInfo2()
        {
        }

		
		public List<string> Names
        {
			get { return names; }
			internal set { names = value; }
		}

		internal string FontName
        {
			get { return name; }
			set { name = value; }
		}

		internal string ActualFontName
        {
			get { return actualName; }
			set { actualName = value; }
        }

		internal string FontFilePath
        {
			get { return fontPath; }
			set { fontPath = value; }
        }

		internal ZendaVik.TelneRex.Decoration Decoration
        {
			get { return decoration; }
			set { decoration = value; }
        }
    }
}
