/*
 * Holds plain data records for a converter: a value-type record that places a movie object by ID,
 * type, index and depth, with an optional video frame count, and a mutable font description with
 * defaults. Both are filled through setter methods or, for fonts, individual properties, and
 * neither validates what it stores.
 */
namespace ZendaVik.FlashLib.FlashConverter
{
	/// <summary>
	/// Because this is a struct, calling SetObjectInfo on a copy, such as a value read from a
	/// collection, leaves the stored original unchanged.
	/// </summary>
	internal struct MovieObjectInfo
	{
		public string objectID;
		public string objectType;
		public int objectIndex;
		public int depth;
		public int videoFrameCount;

		/// <summary>
		/// Leaves videoFrameCount as it was, which is 0 on a fresh default value.
		/// </summary>
		public void SetObjectInfo(string id, string type, int index, int depth)
		{
			objectID		= id;
			objectType		= type;
			objectIndex		= index;
			this.depth		= depth;
		}
		public void SetObjectInfo(string id, string type, int index, int depth, int framecount)
		{
			objectID		= id;
			objectType		= type;
			objectIndex		= index;
			this.depth		= depth;
			this.videoFrameCount = framecount;
		}
	}

	public class FontInfo
	{
		#region Memeber Variable(s) 
		string	name        = null;
		float	size        = 8;
		bool	bold        = false;
		bool	italic      = false;
		bool	antialias   = false;
		bool	embedded    = false;
		byte	charset     = 0;
		string	charsetValue= null;
		#endregion

		#region Constructor
		public FontInfo()
		{}
		#endregion 

		#region Method(s) 
		/// <summary>
		/// Size arrives as an int and is widened to float. CharsetValue is not touched here and
		/// must be set separately.
		/// </summary>
		public void SetFontInfo(string name, int size, bool bild, bool italic,bool antialias, bool embedded, byte charset)
		{		
			this.name   = name;
			this.size   = size;
			this.bold   = bild;
			this.italic = italic;
			this.antialias = antialias;
			this.embedded = embedded;
			this.charset = charset;
		}
		#endregion
		
		#region Property(s) 
		public string Name
		{
			get{ return name; }
			set{ name = value; }
		}
		public float Size
		{
			get{ return size; }
			set{ size = value; }
		}
		public bool Bold
		{
			get{ return bold; }
			set{ bold = value; }
		}
		public bool Italic
		{
			get{ return italic; }
			set{ italic = value; }
		}
		public bool Antialias
		{
			get { return antialias; }
			set { antialias = value; }
		}
		public bool Embedded
		{
			get { return embedded; }
			set { embedded = value; }
		}
		public byte Charset
		{
			get { return charset; }
			set { charset = value; }
		}
		public string CharsetValue
		{
			get { return charsetValue; }
			set { charsetValue = value; }
		}
		#endregion
	}
}
