/*
 * An exception type and value structs that carry movie, fill, line, shape, button and text-field
 * settings into FlashXMLDocWriter, whose methods read the public fields and write them as XML
 * attributes. The Set methods fill several fields at once. Any field a Set method does not cover
 * keeps its default — null, false, zero or an empty Color — unless it is assigned directly.
 */
using ZendaVik.Utils.GeneralFunctions;
using SWFScout;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.XPath;

namespace ZendaVik.FlashLib.FlashConverter 
{
	/// <summary>
	/// Carries only a message, which is passed straight to ApplicationException.
	/// </summary>
	public class XMLToFlashConverterException:ApplicationException
	{
		public XMLToFlashConverterException(string message):base(message)
		{
		}
	}
	/// <summary>
	/// Holds the values that CreateMovieHeaderNode writes, one attribute per field, onto the Movie
	/// root.
	/// </summary>
	public struct MovieAttributes
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
		
		public float frameRate;
		public byte version;

		public bool compressed;
       public int jpegCompress;
		
		/// <summary>
		/// Assigns all eight fields in one call, so no header attribute is left at a default.
		/// </summary>
		public void SetAttributes(int left,int top,int right,int bottom,float frameRate,byte version,bool compressed,int jpegCompress)
		{
			this.left		=left;
			this.top		=top;
			this.right		=right;
			this.bottom	=bottom;
			this.frameRate	=frameRate;
			this.version	=version;
			this.compressed	=compressed;
            this.jpegCompress = jpegCompress;
		}
	}

	/// <summary>
	/// style is a string code read by AddRectangleShapeNode. The image fields matter when it is
	/// "2", and color and hasAlpha matter otherwise.
	/// </summary>
	public struct FillStyleNodeInfo
	{
		public string style;
		public string imageFileName;
		public int imageFillMode;
		public bool hasAlpha;
		public Color color;
	
		//Fill style as image

		public void SeImageFillInfo(string imageFile,int fillMode)
		{
			// "2" is the only value that makes AddRectangleShapeNode write an Img child. Color and
			// hasAlpha are not cleared here.
			style		="2";
			imageFileName	=imageFile;
			imageFillMode	=fillMode;
		}
		
		
		//Fill style as color

		public void SetColorFillInfo(Color shapeColor,bool hasAlpha)
		{
			// Any style other than "2", including this "1", makes AddRectangleShapeNode write a
			// Color child from color and hasAlpha.
			style		="1";
			
			this.hasAlpha	=hasAlpha;
			this.color=shapeColor;
		}

	}

	/// <summary>
	/// Read by AddLineShapeNode for the end points, the LineStyle width and the line color.
	/// </summary>
	public struct LineShapeNodeInfo
	{
		public Point p1;
		public Point p2;
		public bool hasAlpha;
		public int width;
		public Color color;
		
		/// <summary>
		/// Because this setter is private, code outside the struct has to fill the public fields
		/// directly.
		/// </summary>
		private void SetLineShapeNodeInfo(Point p1_in,Point p2_in,int width_in,Color color_in,bool hasAlpha_in)
		{
			this.p1=p1_in;
			this.p2=p2_in;
			this.width=width_in;
			this.color=color_in;
			this.hasAlpha=hasAlpha_in;

		}
	}

	/// <summary>
	/// AddRectangleShapeNode reads id, rectangle and fillInfo. AddLineShapeNode reads id and
	/// lineInfo.
	/// </summary>
	public struct ShapeNodeInfo
	{
		public string model;
		public string type;
		public string id;
		public Rectangle rectangle;
		public FillStyleNodeInfo fillInfo;
		public LineShapeNodeInfo lineInfo;
		//Method to set rectangle shape information
		public void SetRectangleShapeInfo(string shapeID,Rectangle shapeRect,FillStyleNodeInfo fillNodeInfo)
		{
			this.id			=shapeID;
			this.rectangle	=shapeRect;
			this.fillInfo	=fillNodeInfo;
		}

	}

	//Button node information
	public struct ButtonNodeInfo
	{
		public string id;
		public string hasMenu;
		public string advanceMode;
		public string objectIDUp;
		public string objectIDDown;
		public string objectIDOver;
		public string objectIDHitTest;
		public string script;

		public ButtonSoundNodeInfo soundNodeInfo;
		
		/// <summary>
		/// The same objectID goes to all four states, so the Up, Down, Over and HitTest elements
		/// written by AddButtonNode all refer to one object.
		/// </summary>
		public void SetButtonNodeInfo(string buttonID,string hasMenu,string advanceMode,string script,string objectID)
		{
			this.id				=buttonID;
			this.objectIDDown	=objectID;
			this.objectIDUp		=objectID;
			this.objectIDOver	=objectID;
			this.objectIDHitTest=objectID;
			this.hasMenu		=hasMenu;
			this.advanceMode	=advanceMode;
			this.script			=script;
		}

		public void SetButtonNodeInfo(string buttonID,string hasMenu,string advanceMode,string script,string objectID,ButtonSoundNodeInfo soundInfo)
		{
			this.SetButtonNodeInfo(buttonID,hasMenu,advanceMode,script,objectID);
		}

	}

	//Structure to hold info needed to construct TextEdit node
	public struct TextEditNodeInfo
	{
		public string id;
		public int left;
		public int top;
		public int right;
		public int bottom;
		public Rectangle rectangle;
		public string textFieldName;
		public string contentText;
		public FontInfo fontInfo;
		public Color color;
		public string hasAlpha;

		public bool readOnly;
		public bool wordWrap;
		public bool noSelect;
		public bool autoSize;

		/// <summary>
		/// When this is null or "", the writer methods embed a Font element built from fontInfo;
		/// otherwise they write only a fontID attribute.
		/// </summary>
		public string fontID;

		//Used when creting HTML text edit node
		public bool isContentHTML;

		/// <summary>
		/// Leaves readOnly, wordWrap, noSelect, autoSize, isContentHTML and fontID as they are.
		/// </summary>
		public void SetTextEditNodeInfo(string id,Rectangle rectangle,string textFieldName,FontInfo fontInfo,
			Color color,string hasAlpha,string contentText)
		{
			this.id				=id;
			this.rectangle		=rectangle;
			this.textFieldName	=textFieldName;
			this.fontInfo		=fontInfo;
			this.color			=color;
			this.hasAlpha		=hasAlpha;
			this.contentText	=contentText;
		}

		/// <summary>
		/// noSelection is stored in noSelect and isHTML in isContentHTML. autoSize and fontID are
		/// not touched.
		/// </summary>
		public void SetTextEditNodeInfo(string id,Rectangle rectangle,string textFieldName,FontInfo fontInfo,
			Color color,string hasAlpha,string contentText,bool readOnly,bool noSelection,bool wordWrap,bool isHTML)
		{
			this.id				=id;
			this.rectangle		=rectangle;
			this.textFieldName	=textFieldName;
			this.fontInfo		=fontInfo;
			this.color			=color;
			this.hasAlpha		=hasAlpha;
			this.contentText	=contentText;

			this.readOnly		=readOnly;
			this.noSelect		=noSelection;
			this.wordWrap		=wordWrap;
			this.isContentHTML	=isHTML;

		}

	}
}
