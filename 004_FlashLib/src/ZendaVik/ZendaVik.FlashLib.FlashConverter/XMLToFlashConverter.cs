/*
 * Turns an XML description of a movie into an SWF file through the SWFScout FlashMovie library.
 * SetFileNames loads the XML and arms the converter. StartConversion then checks that the root is
 * a Movie element, writes the movie header from its attributes, and walks the root's children in
 * document order, dispatching each element by name to a method that adds the matching library
 * object. Objects that carry an id are recorded in a sorted list keyed by that id, so a later
 * element can refer to an earlier one by objectID, fontID or soundID. A reference must therefore
 * come after its definition. A subscriber may call StopConversion between elements to end the walk
 * early.
 */
using System;
using System.IO;
using System.Collections;
using SWFScout;
using System.Xml;
using System.Drawing;
using System.Text.RegularExpressions;
using ZendaVik.Utils.Xml;


namespace ZendaVik.FlashLib.FlashConverter
{
	
	/// <summary>
	/// Summary description for XMLToFlashConverter.
	/// </summary>
	public class XMLToFlashConverter
	{
		#region construction/destruction
		public XMLToFlashConverter()
		{
			// The shared reader keeps the loaded document, and its CurrentNode is read as the
			// Movie root by both SetFileNames and StartConversion.
			xmlDocReader = new XMLDocReader();
			// Maps each XML id to its library object index and type. SortedList.Add throws
			// ArgumentException on a repeated key, so ids must be unique across every kind of
			// object, not just within one kind.
			movieObjectInfoList = new SortedList();
		}
		#endregion construction/destruction
		//public event handler
		public event ObjectConversion OnObjectConversion;
		
		#region public members function
		/// <summary>
		/// Stores both paths and loads the XML. It returns true and sets the status to
		/// ReadyToConvert only when loading succeeds. If loading throws XMLDocException, the
		/// exception is swallowed and the method returns false, but the paths are already stored
		/// and the status keeps its previous value.
		/// </summary>
		public bool SetFileNames(string xmlFile, string swfFile)
		{
			bool isXMLLoaded = false;
			xmlFileName = xmlFile;
			swfFileName = swfFile;
			
			try
			{				
				// Whitespace is preserved before loading. Because of this, whitespace nodes can
				// show up among the root's children, and StartConversion has to skip them.
				xmlDocReader.xmlDocumentObject.PreserveWhitespace = true;
				xmlDocReader.LoadDocument(xmlFile);
				numberofObjects = 0;
				// Counts every child node of the root, including preserved whitespace and
				// comments. NumberofObjects can therefore be larger than the number of elements
				// actually converted.
				numberofObjects = xmlDocReader.CurrentNode.ChildNodes.Count;
				isXMLLoaded = true;
				conversionStatus = ConversionStatus.ReadyToConvert;
			}
			catch(XMLDocException)
			{
			}
			return isXMLLoaded;
		}
		/// <summary>
		/// Does nothing unless SetFileNames has left the status at ReadyToConvert. After a stop,
		/// the status stays ConversionStopped, so SetFileNames must run again before the next
		/// conversion.
		/// </summary>
		public void StartConversion()
		{
			XmlNode node = null;

			if (conversionStatus == ConversionStatus.ReadyToConvert)
			{
				// Clears the list because ids registered by an earlier run would otherwise collide
				// with the same ids in this run and make SortedList.Add throw.
				movieObjectInfoList.Clear();
				flashMovie = new FlashMovieClass();
				flashMovie.InitLibrary("user@example.com", "XXXX-XXXX-XXXX-XXXX-XXX");
				// The root check runs after the movie object is created. A wrong root therefore
				// throws before the header is written or any file is saved.
				if (xmlDocReader.CurrentNode.Name != "Movie")
				{
					throw (new XMLToFlashConverterException("Movie node not found"));
				}
				// The header must be written before any object is added, because it calls
				// BeginMovie and also sets jpegCompression, which shape image fills read later.
				AddMovieHeader(xmlDocReader.CurrentNode);
				bool isNodeFound = xmlDocReader.FindFirstNode();
				while(isNodeFound)
				{
					// The next node is fetched before the stop flag is checked. A stop requested
					// from an event handler therefore takes effect before the following element is
					// added.
					isNodeFound = xmlDocReader.FindNextNode(ref node);
					if (conversionStatus == ConversionStatus.ConversionStopped)
					{
						break;
					}
					// Any node type other than whitespace reaches the dispatcher and raises the
					// event. For example, a comment node is named "#comment", matches no case,
					// adds nothing, but still reports "Converting :#comment".
					if (node.NodeType != XmlNodeType.Whitespace)
					{
						AddMovieObject(node);
						CallObjectConversionEvent("Converting :" + node.Name);
					}
				}
				// Runs even after a stop, so a stopped conversion still writes a movie holding
				// only the elements added before the stop.
				flashMovie.EndMovie();
				flashMovie.SaveToFile(swfFileName);
			}
		}
		/// <summary>
		/// Only sets a flag. The loop in StartConversion reads it once per node, so it has effect
		/// only when called while that loop is running, for example from an OnObjectConversion
		/// handler.
		/// </summary>
		public void StopConversion()
		{
			conversionStatus = ConversionStatus.ConversionStopped;
		}
		public bool IsConversionCompleted()
		{
			return conversionStatus == ConversionStatus.Converted;
		}
		/// <summary>
		/// Reports the child count captured by SetFileNames, which is useful as a progress total.
		/// It includes non-element nodes.
		/// </summary>
		public int NumberofObjects
		{
			get
			{
				return numberofObjects;
			}
		}

		#endregion public members function
		
		#region private and protected members function
		private void CallObjectConversionEvent(string message)
		{
			// With no subscribers the event field is null, so it is checked before invoking.
			if (OnObjectConversion != null)
			{
				OnObjectConversion(message);
			}
		}
		/// <summary>
		/// Reads x1, y1, x2 and y2 into the two points, using "0" for any attribute that is
		/// missing. int.Parse throws on non-numeric or empty text, and this is not caught here.
		/// </summary>
		private void GetLineCoordinate(XmlNode xmlNode, ref Point p1, ref Point p2)
		{
			string x1 = XMLDocReader.GetAttributeValue(xmlNode, "x1");
			if (x1 == null) x1 = "0";
			string y1 = XMLDocReader.GetAttributeValue(xmlNode, "y1");
			if (y1 == null) y1 = "0";
			string x2 = XMLDocReader.GetAttributeValue(xmlNode, "x2");
			if (x2 == null) x2 = "0";
			string y2 = XMLDocReader.GetAttributeValue(xmlNode, "y2");
			if (y2 == null) y2 = "0";
			p1.X = int.Parse(x1);
			p1.Y = int.Parse(y1);
			p2.X = int.Parse(x2);
			p2.Y = int.Parse(y2);
		}

		/// <summary>
		/// Reads left, top, right and bottom, defaulting each missing one to "0", and passes the
		/// four values in that order to the Rectangle constructor.
		/// </summary>
		private Rectangle GetRectangle(XmlNode xmlNode)
		{
			string left = XMLDocReader.GetAttributeValue(xmlNode, "left");
			if (left == null) left = "0";
            string top = XMLDocReader.GetAttributeValue(xmlNode, "top");
			if (top == null) top = "0";
			string right = XMLDocReader.GetAttributeValue(xmlNode, "right");
			if (right == null) right = "0";
			string bottom = XMLDocReader.GetAttributeValue(xmlNode, "bottom");
			if (bottom == null) bottom = "0";
			Rectangle rect = new Rectangle(
				int.Parse(left),
				int.Parse(top),
				int.Parse(right),
				int.Parse(bottom));
			return rect;
		}
		
		/// <summary>
		/// Writes the movie header. Missing attributes default to version "7", framerate "12",
		/// coordinates "0", jpegCompress "100" and compressed "false". The frame rate is parsed
		/// with float.Parse, which follows the current culture's decimal separator. A version above
		/// 255 makes byte.Parse throw OverflowException.
		/// </summary>
		private void AddMovieHeader(XmlNode movieNode)
		{
			string version = XMLDocReader.GetAttributeValue(movieNode,"version");
			if (version == null) version = "7";
			string frameRate = XMLDocReader.GetAttributeValue(movieNode,"framerate");
			if (frameRate == null) frameRate = "12";
			string left = XMLDocReader.GetAttributeValue(movieNode,"left");
			if (left == null) left = "0";
			string top = XMLDocReader.GetAttributeValue(movieNode,"top");
			if (top == null) top = "0";
			string right = XMLDocReader.GetAttributeValue(movieNode,"right");
			if (right == null) right = "0";
			string bottom = XMLDocReader.GetAttributeValue(movieNode,"bottom");
			if (bottom == null) bottom = "0";
			string jpegQuality = XMLDocReader.GetAttributeValue(movieNode,"jpegCompress");
			if (jpegQuality == null) jpegQuality = "100";
			// Kept in a field because AddShapeToMovie uses it for image fills. Only values from 1
			// to 99 cause JPEG conversion, so the default of 100 leaves images as loaded.
			this.jpegCompression = int.Parse(jpegQuality);
			// start movie
			flashMovie.BeginMovie(
				int.Parse(left),
				int.Parse(top),
				int.Parse(right),
				int.Parse(bottom),
				SWFSystemCoord.ScTwip,
				float.Parse(frameRate),
				byte.Parse(version));

			//set compressed state 
			string compressedState = XMLDocReader.GetAttributeValue(movieNode,"compressed");
			// The compressed check is case-insensitive, so "TRUE" or "True" enable compression.
			// Any other value leaves the library's default untouched instead of forcing it off.
			if (compressedState == null) compressedState = "false";
			compressedState = compressedState.ToLower();
			if (compressedState == "true")
			{
				flashMovie.Compressed = true;
			}
		}
		/// <summary>
		/// Dispatches one top-level element by its exact, case-sensitive name. Names with no case,
		/// such as a misspelled tag, add nothing. Only this path reaches Preloader, Background,
		/// Font, Text, Sound, Video, ShowVideo and similar definitions; elements nested inside a
		/// Sprite go through AddObjectToSprite instead.
		/// </summary>
		private void AddMovieObject (XmlNode objectNode)
		{
			switch (objectNode.Name)
			{
				case ("Preloader"):
					AddPreloader(objectNode);
					break;
				case ("Background"):
					AddBackgroundToMovie(objectNode);
					break;				
				case ("Font"):
					AddFontToMovie(objectNode);
					break;	
				case ("Text"):
					AddTextToMovie(objectNode) ;
					break;	
				case ("Text2"):
					AddText2ToMovie(objectNode) ;
					break;	
				case ("TextEdit"):
					AddTextEditToMovie(objectNode);
					break;
				case ("HTMLTextEdit"):
					AddHTMLTextEditToMovie(objectNode);
					 break;
				case ("Shape"):
					AddShapeToMovie(objectNode);
					break;
				case ("Sprite"):
					AddSpriteToMovie(objectNode); 
					break;
				case ("Button"):
					AddButtonToMovie(objectNode);
					break;
				case ("Script"):
					AddScriptToMovie(objectNode);
					break;
				case("Sound"):
					AddSoundToMovie(objectNode);
					break;
				case("StartSound"):
					AddStartSoundToMovie(objectNode);
					break;
				case ("Video"):
					AddVideoToMovie(objectNode);
					break;
				case ("SpriteScript"):
					AddSpriteScriptToMovie(objectNode);
					break;
				case ("ShowFrame"):
					AddShowFrameToMovie(objectNode);
					break;
				case ("PlaceObject"):
					AddPlaceObjectToMovie(objectNode);
					break;
				case ("RemoveObject"):
					AddRemoveObjectToMovie(objectNode);
					break;
				case ("Translate"):
					AddTranslateToMovie(objectNode);
					break;
				case ("Rotate"):
					AddRotateToMovie(objectNode);
					break;
				case ("ExtSprite"):
					AddExtSpriteToMovie(objectNode);
					break;
				case ("ShowVideo"):
					AddShowVideoToMovie(objectNode);
					break;
				case ("BackGroundSound"):
					AddBackGroundSoundToMovie(objectNode);
					break;
				case ("FrameLabel"):
					AddFrameLabel(objectNode);
					break;
			}
			
            
		}
		/// <summary>
		/// Each channel defaults to "0" when missing, so a Background element with no attributes
		/// gives black. byte.Parse rejects values outside 0 to 255, for example "256" throws
		/// OverflowException.
		/// </summary>
		private void AddBackgroundToMovie(XmlNode backgroundNode)
		{
			// get background color data
			string bgRed = XMLDocReader.GetAttributeValue(backgroundNode,"r");
			string bgGreen = XMLDocReader.GetAttributeValue(backgroundNode,"g");
			string bgBlue = XMLDocReader.GetAttributeValue(backgroundNode,"b");
			if (bgRed == null) bgRed = "0";
			if (bgGreen == null) bgGreen = "0";
			if (bgBlue == null) bgBlue = "0";
			flashMovie.SetBackgroundColor(byte.Parse(bgRed), byte.Parse(bgGreen), byte.Parse(bgBlue));
		}
		/// <summary>
		/// Builds a box preloader from an Img child (the image file), up to two Color children
		/// (outer box, then progress fill) and an optional LoadString child. If the image file does
		/// not exist, nothing is added.
		/// </summary>
		private void AddPreloader(XmlNode preLoaderNode)
		{
			string stringEmptyImgFilePath = "", loadString = ""; 
			int objectIndex;
			XmlNode colorNode, imgNode;
			XmlNode progressColorNode = null;
			colorNode = null;
			string defaultColorComponent = "0";
            string strOuterColorRed = defaultColorComponent;
            string strOuterColorGreen = defaultColorComponent;
            string strOuterColorBlue = defaultColorComponent;
            string strOuterColorAlpha = defaultColorComponent;
			string strInnerColorRed = defaultColorComponent;
			string strInnerColorGreen = defaultColorComponent;
			string strInnerColorBlue =defaultColorComponent;
			string strInnerColorAlpha = defaultColorComponent;
			//get Img element for the preloader
			if (preLoaderNode.ChildNodes.Count < 4)
				return;

			imgNode = XMLDocReader.GetChildNode(preLoaderNode, "Img");
			if (imgNode != null)
			{
				stringEmptyImgFilePath = XMLDocReader.GetAttributeValue(imgNode, "src");
			}
			// When there is no Img child or no src, the path stays "" or becomes null. File.Exists
			// returns false for both, so the preloader is skipped.
			if (File.Exists(stringEmptyImgFilePath))
			{
				// The first Color child found becomes the outer color and the second becomes the
				// progress color; the scan stops at the second. For example, with children Img,
				// Color, LoadString, Color, the outer color is the first Color and the progress
				// color is the last.
				int ColorNodeCount = 0;
				for (int i = 0; i < preLoaderNode.ChildNodes.Count; i++)
				{
					if (preLoaderNode.ChildNodes.Item(i).Name == "Color")
					{
						ColorNodeCount++;
						if (1 == ColorNodeCount)
						{
							colorNode = preLoaderNode.ChildNodes.Item(i);
						}
						else
						{
							progressColorNode = preLoaderNode.ChildNodes.Item(i);
							break;
						}
					}
				}
				if (colorNode !=null)
				{
					strOuterColorRed = XMLDocReader.GetAttributeValue(colorNode, "r");
					strOuterColorGreen = XMLDocReader.GetAttributeValue(colorNode, "g");
					strOuterColorBlue = XMLDocReader.GetAttributeValue(colorNode, "b");
					strOuterColorAlpha = XMLDocReader.GetAttributeValue(colorNode, "alpha");
					if (strOuterColorRed == null) strOuterColorRed = "0";
					if (strOuterColorGreen == null) strOuterColorGreen = "0";
					if (strOuterColorBlue == null) strOuterColorBlue = "0";
					// Alpha defaults to "255" only when a Color element exists without an alpha
					// attribute. When a Color element is absent entirely, all four components,
					// including alpha, stay "0".
					if (strOuterColorAlpha == null) strOuterColorAlpha = "255";
				}
				if (progressColorNode != null)
				{
					strInnerColorRed = XMLDocReader.GetAttributeValue(progressColorNode, "r");
					strInnerColorGreen = XMLDocReader.GetAttributeValue(progressColorNode, "g");
					strInnerColorBlue = XMLDocReader.GetAttributeValue(progressColorNode, "b");
					strInnerColorAlpha = XMLDocReader.GetAttributeValue(progressColorNode, "alpha");
					if (strInnerColorRed == null) strInnerColorRed = "0";
					if (strInnerColorGreen == null) strInnerColorGreen = "0";
					if (strInnerColorBlue == null) strInnerColorBlue = "0";
					if (strInnerColorAlpha == null) strInnerColorAlpha = "255";
				}
				// imgNode is reused here to hold the LoadString child. Its inner text becomes the
				// preloader message, which stays empty if the child is missing.
				imgNode = XMLDocReader.GetChildNode(preLoaderNode, "LoadString");
				if (imgNode != null)
				{
					loadString = imgNode.InnerText;
				}
				objectIndex = flashMovie.AddImageFromFilename(stringEmptyImgFilePath);
				flashMovie.AddPreloader(SWFPreloaderType.PreloaderBox, byte.Parse(strOuterColorRed), byte.Parse(strOuterColorGreen), byte.Parse(strOuterColorBlue), byte.Parse(strOuterColorAlpha), byte.Parse(strInnerColorRed), byte.Parse(strInnerColorGreen), byte.Parse(strInnerColorBlue), byte.Parse(strInnerColorAlpha), loadString, objectIndex);
			}
		}
		/// <summary>
		/// Adds a shape whose geometry comes from a Rectangle or Line child. It applies an optional
		/// LineStyle, registers the shape under its id as type "Shape", and then applies an
		/// optional FillStyle. Without an id, the method returns before anything is added to the
		/// movie.
		/// </summary>
		private void AddShapeToMovie(XmlNode shapeNode)
		{
			string type = null, shapeID = "0";
			XMLDocReader tempReader = new XMLDocReader();
			XmlNode childNode = null;
			Rectangle rect = new Rectangle(0,0,0,0); 
			Rectangle rectCol = new Rectangle(0,0,0,0);
			MovieObjectInfo objectInfo = new MovieObjectInfo();
			shapeID = XMLDocReader.GetAttributeValue(shapeNode, "id");

			if (shapeID == null || shapeID == "") return;// no id information for shape 

			type = XMLDocReader.GetAttributeValue(shapeNode, "type");
			// The type defaults to "rectangle" and is compared case-insensitively. A type other
			// than rectangle or line still adds a shape with no geometry and registers it.
			if (type == null) type = "rectangle";
			type = type.ToLower();
			// The shape's own markup is loaded into a separate reader, so the child lookups below
			// search only this shape's subtree.
			tempReader.LoadDocumentXML(shapeNode.OuterXml);
			int objectIndex = flashMovie.AddShape();	
			if (type == "rectangle".ToLower())
			{
				childNode = tempReader.GetNode("Rectangle");
				if (childNode == null) throw ( new XMLToFlashConverterException("You need to define rectangle tag under Shape node."));
				rect = GetRectangle(childNode); 
				flashMovie.SHAPE_Rectangle(rect.Left,rect.Top,rect.Right,rect.Bottom);
			}
			else if (type == "line".ToLower())
			{

				childNode = tempReader.GetNode("Line");
				if (childNode == null) throw (new XMLToFlashConverterException("You need to define rectangle tag under Shape node."));
				Point p1 = new Point(), p2 = new Point();
				GetLineCoordinate(childNode, ref p1, ref p2);
				flashMovie.SHAPE_MoveTo(p1.X, p1.Y);
				flashMovie.SHAPE_LineTo(p2.X, p2.Y);
			}
            
			childNode = tempReader.GetNode("LineStyle");
			if (childNode != null)
			{
				ReadAndAddLineStyle(childNode);
			}
			// The shape is registered before the fill is applied. A fill failure, such as a bad
			// mode number, therefore still leaves the id in the list.
			objectInfo.SetObjectInfo(shapeID, "Shape", objectIndex, 0);
			movieObjectInfoList.Add(objectInfo.objectID, objectInfo);

			//get shape fill style 
			childNode = tempReader.GetNode("FillStyle");
			if (childNode != null)
			{
				string fillStyle = XMLDocReader.GetAttributeValue(childNode, "style");
				if (fillStyle != null)
				{
					XMLDocReader fillStyleReader = new XMLDocReader();

					fillStyleReader.LoadDocumentXML(childNode.OuterXml);
					// Fill style "2" means an image fill from an Img child, "1" means a solid
					// Color fill, and any other value leaves the shape unfilled.
					if (fillStyle == "2") //fill type is IMAGE
					{
						XmlNode imageNode = fillStyleReader.GetNode("Img");
						if (imageNode != null)
						{
							int imIndex = -1;
							string imageFileName, imageMode;
							SWFFillImageMode fillMode = SWFFillImageMode.FImgTiled;

							imageFileName = XMLDocReader.GetAttributeValue(imageNode, "src");
							if (imageFileName != null)
							{
								if (File.Exists(imageFileName))
								{
									// AddImageFromFile returns -1 on any failure. That value both
									// suppresses the JPEG conversion and skips the image fill.
									imIndex = AddImageFromFile(imageFileName);
                                    // Convert image to JPEG
									if (jpegCompression < 100 && jpegCompression > 0 && imIndex != -1)
									{
										try
										{	
											// Re-encodes the image just added at the quality from
											// the movie's jpegCompress attribute. A failure is
											// ignored, so the image stays in its loaded form.
											flashMovie.IMAGE_ConvertToJPEG((byte)jpegCompression);
										}
										catch
										{
										}
									}
									if (imIndex != -1)
									{
										imageMode = XMLDocReader.GetAttributeValue(imageNode,"mode");
										if (imageMode == null) imageMode = "1";
										// Mode 1 tiles, 2 clips and 3 stretches the image. Any
										// other number keeps the tiled default, and non-numeric
										// text makes int.Parse throw.
										switch(int.Parse(imageMode))
										{
											case 1:
												fillMode = SWFFillImageMode.FImgTiled;
												break;
											case 2:
												fillMode = SWFFillImageMode.FImgClip;
												break;
											case 3:
												fillMode = SWFFillImageMode.FImgStretch;
												break;
										}
										flashMovie.SHAPE_SetImageFill(imIndex, fillMode);
									}
								}
							}
						}
					}
					else if (fillStyle == "1")
					{
						SetShapeFillColor(fillStyleReader);
					}

				}
			}

		}
		/// <summary>
		/// Reads r, g, b and alpha from the fill's Color child, defaulting to 0, 0, 0 and 255. The
		/// alpha flag is true only when hasAlpha is "true" in any letter case. If there is no Color
		/// child, the solid color is not set.
		/// </summary>
		private void SetShapeFillColor(XMLDocReader fillStyleReader)
		{
			XmlNode childNode;

			childNode = fillStyleReader.GetNode("Color");
			if (childNode != null)
			{
				string red, green, blue, alpha, hasAlpha;
				bool termHasAlpha = false;

				red = XMLDocReader.GetAttributeValue(childNode, "r");
				if (red == null) red = "0";
				green = XMLDocReader.GetAttributeValue(childNode, "g");
				if (green == null) green = "0";
				blue = XMLDocReader.GetAttributeValue(childNode, "b");
				if (blue == null) blue = "0";
				alpha = XMLDocReader.GetAttributeValue(childNode, "alpha");
				if (alpha == null) alpha = "255";
				hasAlpha = XMLDocReader.GetAttributeValue(childNode, "hasAlpha");
				if (hasAlpha == null) hasAlpha = "false";
				hasAlpha = hasAlpha.ToLower();
				if (hasAlpha == "true")
				{
					termHasAlpha = true;
				}

				// set solid color
				flashMovie.SHAPE_SetSolidColor(byte.Parse(red), byte.Parse(green), byte.Parse(blue), termHasAlpha, byte.Parse(alpha));
			}
		}
		/// <summary>
		/// Adds a sprite, optionally exports it under exportName, registers it under its id, and
		/// then replays its child elements into the sprite through AddObjectToSprite. The children
		/// are processed after registration, so they can only refer to objects that were registered
		/// earlier in the document.
		/// </summary>
		private void AddSpriteToMovie(XmlNode spriteNode)
		{
			string strSpriteNodeID, strExportName;
			XMLDocReader tempReader = new XMLDocReader();
			MovieObjectInfo objInfo = new MovieObjectInfo();
			bool isNodeFound = false;
			XmlNode childNode = null;

			strSpriteNodeID = XMLDocReader.GetAttributeValue(spriteNode, "id");
			
			if (strSpriteNodeID == null || strSpriteNodeID == "") return;
		
			//load the node to temporary reader
			tempReader.LoadDocumentXML(spriteNode.OuterXml);
			int spriteObjectIndex  = flashMovie.AddSprite();

			//if the sprite has any export name set to export name
			strExportName = XMLDocReader.GetAttributeValue(tempReader.CurrentNode, "exportName");
			if (strExportName != null && strExportName != "")
			{
				// CurrentObjectID is read right after AddSprite, so the export refers to the
				// sprite just created.
				flashMovie.ExportAssets(strExportName, flashMovie.CurrentObjectID);			}

			objInfo.SetObjectInfo(strSpriteNodeID, "Sprite", spriteObjectIndex, 0);
			//store the object information 
			movieObjectInfoList.Add(strSpriteNodeID, objInfo);

			//read child objects from sprite and add them
			isNodeFound = tempReader.FindFirstNode();
			// Each child is fetched and then dispatched. Elements not handled by AddObjectToSprite
			// are ignored.
			while (isNodeFound)
			{
				isNodeFound = tempReader.FindNextNode(ref childNode);
				AddObjectToSprite(childNode);
			}
		}
		/// <summary>
		/// Adds a static text block inside a rectangle. It always creates a new font from the Font
		/// child, because fontID is not read here, then adds the Content text in the color from the
		/// Color child and registers the result as type "Text".
		/// </summary>
		private void AddTextToMovie(XmlNode textNode)
		{
			string textData = null;
			Rectangle rect;
			FontInfo fonInfo = new FontInfo();
			MovieObjectInfo movieObjInfo = new MovieObjectInfo();
			XMLDocReader reader = new XMLDocReader();
			Color color = new Color();
            string strTextNodeID = null;

			if (textNode == null) return;

			strTextNodeID = XMLDocReader.GetAttributeValue(textNode, "id");
			if (strTextNodeID == null || strTextNodeID == "") return;
			
			// load char data to reader
			reader.xmlDocumentObject.PreserveWhitespace = true;
			reader.LoadDocumentXML(textNode.OuterXml);

			//get rect
			rect = GetRectangle(textNode);
			
			//get font 
			XmlNode fontNode = reader.GetNode("Font");
			GetFontInfo(fontNode, ref fonInfo);
			
			//get text color
			XmlNode colorNode = reader.GetNode("Color");
			GetColor(colorNode, ref color);
			
			//get content 
			XmlNode dataNode = reader.GetNode("Content");
			if (dataNode !=null)
			{
				// InnerText concatenates all text under Content. When there is no Content child,
				// textData stays null.
				textData = dataNode.InnerText;
			}

			//add font object to movie and get the object index
			int fontObjectIndex = flashMovie.AddFont(
				fonInfo.Name, 
				(int)fonInfo.Size, 
				fonInfo.Bold, 
				fonInfo.Italic,
				fonInfo.Antialias,
				fonInfo.Embedded,
				fonInfo.Charset);

			//add text to movie and get object index
			int textObjectIndex = flashMovie.AddText(
				textData, 
				color.R,
				color.G,
				color.B,
				color.A,
				fontObjectIndex,
				rect.Left, rect.Top, rect.Right, rect.Bottom);
			
			//store the object information 
			movieObjInfo.SetObjectInfo(strTextNodeID, "Text", textObjectIndex, 0);
			movieObjectInfoList.Add(strTextNodeID, movieObjInfo);
			
		}
		/// <summary>
		/// Maps the align attribute to a library alignment. Only "staCenter", "staJustify" and
		/// "staRight" are recognized, with exact case; anything else, including null, gives left
		/// alignment.
		/// </summary>
		private SWFTextAlign GetTextAlignmentValueFromString(string txtAlignment)
		{

			SWFTextAlign	valAlignment = SWFTextAlign.JustLeft;
			switch (txtAlignment)
			{
				case "staCenter":
					valAlignment = SWFTextAlign.JustCenter;
					break;
				case "staJustify":
					valAlignment = SWFTextAlign.JustFull;
					break;
				case "staRight":
					valAlignment = SWFTextAlign.JustRight;
					break;
			}
			return (valAlignment);
			
		}
		/// <summary>
		/// Adds text at a point with an alignment. The font is either a new one built from the Font
		/// child, or, when fontID is set, the index of an object registered earlier under that id.
		/// If the fontID is not registered, the text is skipped silently and nothing is registered.
		/// </summary>
		private void AddText2ToMovie(XmlNode textNode)
		{
			string textData = null;
			int left, top;
			string strAlignment = "";
			SWFTextAlign alignment = SWFTextAlign.JustLeft;
			FontInfo fonInfo = new FontInfo();
			MovieObjectInfo movieObjInfo = new MovieObjectInfo();
			XMLDocReader reader = new XMLDocReader();
			Color color = new Color();
            string strTextNodeID = null;

			if (textNode == null) return;

			strTextNodeID = XMLDocReader.GetAttributeValue(textNode, "id");
			if (strTextNodeID == null || strTextNodeID == "") return;
			
			// load char data to reader
			reader.xmlDocumentObject.PreserveWhitespace = true;
			reader.LoadDocumentXML(textNode.OuterXml);

			//get rect info
			left = int.Parse(XMLDocReader.GetAttributeValue(textNode, "left"));
			top = int.Parse(XMLDocReader.GetAttributeValue(textNode, "top"));
			strAlignment = XMLDocReader.GetAttributeValue(textNode, "align");
			//align right or center or justify etc
			alignment = GetTextAlignmentValueFromString(strAlignment);
			
			string strFontID = XMLDocReader.GetAttributeValue(textNode, "fontID");
			if (strFontID == null || strFontID == "") //if no reference font node is available
			{
				// Get Fontinfo from font node.
				XmlNode fontNode = reader.GetNode("Font");
				GetFontInfo(fontNode, ref fonInfo);
			}

			//get text color
			XmlNode colorNode = reader.GetNode("Color");
			GetColor(colorNode, ref color);
			
			//get content 
			XmlNode dataNode = reader.GetNode("Content");
			if (dataNode !=null)
			{
				textData = dataNode.InnerText;
			}

			int fontObjectIndex = -1;
			if (strFontID == null || strFontID == "")
			{
				//add font object to movie and get the object index
				fontObjectIndex = flashMovie.AddFont(
					fonInfo.Name, 
					(int)fonInfo.Size, 
					fonInfo.Bold, 
					fonInfo.Italic,
					fonInfo.Antialias,
					fonInfo.Embedded,
					fonInfo.Charset);
			}
			else //font exists. so get font object id
			{
				// The lookup is by id only. Whatever object holds that id supplies its index as
				// the font.
				int index = movieObjectInfoList.IndexOfKey(strFontID);
				if (index != -1)
				{
					fontObjectIndex = ((MovieObjectInfo)movieObjectInfoList.GetByIndex(index)).objectIndex;
				}
			}

			if (fontObjectIndex!= -1) //if font index found add text object
			{
				//add text to movie and get object index
				int textObjectIndex = flashMovie.AddText2(
					textData, 
					color.R,
					color.G,
					color.B,
					color.A,
					fontObjectIndex,
					left, top, alignment);
			
				//store the object information 
				movieObjInfo.SetObjectInfo(strTextNodeID, "Text", textObjectIndex, 0);
				movieObjectInfoList.Add(strTextNodeID, movieObjInfo);
			}
		}
		/// <summary>
		/// Adds an input text field whose font comes from fontID or a Font child, like
		/// AddText2ToMovie. It then sets only those flags whose attributes are present, and
		/// registers the field as type "Text". Unlike AddText2ToMovie, an unregistered fontID does
		/// not skip the field; -1 is passed as the font index.
		/// </summary>
		private void AddHTMLTextEditToMovie(XmlNode textEditNode)
		{
			string textEditNodeID = "";
			string content = "";
			string name = "";
			string strEditable = "";
			string noSelect = "";
			string wordWrap = "";
			string autoSize = "";
			string isHTMLStr = "";
			Rectangle rect;
			FontInfo fonInfo = new FontInfo();
			MovieObjectInfo movieObjInfo = new MovieObjectInfo();
			XMLDocReader reader = new XMLDocReader();
			Color color = new Color();
			string strFontID ="";

			if (textEditNode == null) return;

			textEditNodeID = XMLDocReader.GetAttributeValue(textEditNode, "id");
			if (textEditNodeID == null || textEditNodeID == "") return;
			
			name = XMLDocReader.GetAttributeValue(textEditNode, "name");


			strFontID = XMLDocReader.GetAttributeValue(textEditNode, "fontID");
			// The readOnly attribute is read into strEditable and later drives TEXT_ReadOnly.
			strEditable = XMLDocReader.GetAttributeValue(textEditNode, "readOnly");
			noSelect = XMLDocReader.GetAttributeValue(textEditNode, "noSelect");
			wordWrap = XMLDocReader.GetAttributeValue(textEditNode, "wordWrap");
			autoSize = XMLDocReader.GetAttributeValue(textEditNode, "autoSize");
			isHTMLStr = XMLDocReader.GetAttributeValue(textEditNode, "isHTML");

			reader.xmlDocumentObject.PreserveWhitespace = true;
			reader.LoadDocumentXML(textEditNode.OuterXml);
			
			rect = GetRectangle(textEditNode);
			
			//Font node
			if (strFontID == null || strFontID == "")
			{
				XmlNode fontNode = reader.GetNode("Font");
				GetFontInfo(fontNode, ref fonInfo);
			}
			
			//text color
			XmlNode colorNode = reader.GetNode("Color");
			GetColor(colorNode, ref color);
			
			XmlNode dataNode = reader.GetNode("Content");
			if (dataNode !=null)
			{
				content = dataNode.InnerText;
			}

			int fontObjectIndex = -1;
			if (strFontID == null || strFontID == "")
			{
				fontObjectIndex = flashMovie.AddFont(
					fonInfo.Name, 
					(int)fonInfo.Size, 
					fonInfo.Bold, 
					fonInfo.Italic,
					fonInfo.Antialias,
					fonInfo.Embedded,
					fonInfo.Charset);
			}
			else
			{
				int index = movieObjectInfoList.IndexOfKey(strFontID);
				if (index != -1)
				{
					MovieObjectInfo fontInfo = (MovieObjectInfo)movieObjectInfoList.GetByIndex(index);
					fontObjectIndex = fontInfo.objectIndex;
				}
			}
			//add text edit to movie and get object index
			int textEditObjectIndex = flashMovie.AddTextEdit(
				name, content,
				color.R,color.G,color.B,color.A,
				fontObjectIndex,
				rect.Left, rect.Top, rect.Right, rect.Bottom);
			// The TEXT_ flags are assigned after AddTextEdit. Each is set only when its attribute
			// is non-empty, and bool.Parse accepts only "true" or "false" in any case; other text
			// throws FormatException.
			if (isHTMLStr != null && isHTMLStr != "")
			{
				flashMovie.TEXT_IsHTML = bool.Parse(isHTMLStr);				
			}
			if (noSelect != null && noSelect != "")
			{
				flashMovie.TEXT_NoSelect = bool.Parse(noSelect);				
			}
			if (wordWrap != null && wordWrap != "")
			{
				flashMovie.TEXT_WordWrap = bool.Parse(wordWrap);				
			}
			if (strEditable != null && strEditable != "")
			{
				flashMovie.TEXT_ReadOnly = bool.Parse(strEditable);				
			}
			if (autoSize != null && autoSize != "")
			{
				flashMovie.TEXT_AutoSize = bool.Parse(autoSize);				
			}

			//store the object information 
			movieObjInfo.SetObjectInfo(textEditNodeID, "Text", textEditObjectIndex, 0);
			movieObjectInfoList.Add(textEditNodeID, movieObjInfo);
			
		}
		/// <summary>
		/// Adds a text field the same way as AddHTMLTextEditToMovie but ignores its flag
		/// attributes. It always makes the field multi-line, non-selectable, word-wrapped and
		/// read-only after creating it.
		/// </summary>
		private void AddTextEditToMovie(XmlNode textEditNode)
		{
			string textEditNodeID = "";
			string content = "";
			string name = "";
			Rectangle rect;
			FontInfo fonInfo = new FontInfo();
			MovieObjectInfo movieObjInfo = new MovieObjectInfo();
			XMLDocReader reader = new XMLDocReader();
			Color color = new Color();
			string strFontID ="";

			if (textEditNode == null) return;

			textEditNodeID = XMLDocReader.GetAttributeValue(textEditNode, "id");
			if (textEditNodeID == null || textEditNodeID == "") return;
			
			strFontID = XMLDocReader.GetAttributeValue(textEditNode, "fontID");
			name = XMLDocReader.GetAttributeValue(textEditNode, "name");

			reader.xmlDocumentObject.PreserveWhitespace = true;
			reader.LoadDocumentXML(textEditNode.OuterXml);
			
			rect = GetRectangle(textEditNode);
			
			//Font node
			if (strFontID == null || strFontID == "")
			{
				XmlNode fontNode = reader.GetNode("Font");
				
				GetFontInfo(fontNode, ref fonInfo);
			}
			
			//text color
			XmlNode colorNode = reader.GetNode("Color");
			GetColor(colorNode, ref color);
			
			XmlNode dataNode = reader.GetNode("Content");
			if (dataNode !=null)
			{
				content = dataNode.InnerText;
			}

			int fontObjectIndex = -1;
			if (strFontID == null || strFontID == "")
			{
				fontObjectIndex = flashMovie.AddFont(
					fonInfo.Name, 
					(int)fonInfo.Size, 
					fonInfo.Bold, 
					fonInfo.Italic,
					fonInfo.Antialias,
					fonInfo.Embedded,
					fonInfo.Charset);
			}
			else
			{
				int index = movieObjectInfoList.IndexOfKey(strFontID);
				if (index != -1)
				{
					MovieObjectInfo fontInfo = (MovieObjectInfo)movieObjectInfoList.GetByIndex(index);
					fontObjectIndex = fontInfo.objectIndex;
				}
			}
			//add text edit to movie and get object index
			int textEditObjectIndex = flashMovie.AddTextEdit(
				name, content,
				color.R,color.G,color.B,color.A,
				fontObjectIndex,
				rect.Left, rect.Top, rect.Right, rect.Bottom);
			flashMovie.TEXT_MultiLine = true;
			flashMovie.TEXT_NoSelect = true;
			flashMovie.TEXT_WordWrap = true;
			flashMovie.TEXT_ReadOnly = true;
			//store the object information 
			movieObjInfo.SetObjectInfo(textEditNodeID, "Text", textEditObjectIndex, 0);
			movieObjectInfoList.Add(textEditNodeID, movieObjInfo);
			
		}
		/// <summary>
		/// Differs from AddTextEditToMovie in three ways: strFontID is never read, so a new font is
		/// always created from the Font child; whitespace is not preserved when loading the markup;
		/// and TEXT_ReadOnly is not set.
		/// </summary>
		private void AddTextEditToMovie_Bkup(XmlNode textEditNode)
		{
			string textEditNodeID = "";
			string content = "";
			string name = "";
			Rectangle rect;
			FontInfo fonInfo = new FontInfo();
			MovieObjectInfo movieObjInfo = new MovieObjectInfo();
			XMLDocReader reader = new XMLDocReader();
			Color color = new Color();
			string strFontID ="";

			if (textEditNode == null) return;

			textEditNodeID = XMLDocReader.GetAttributeValue(textEditNode, "id");
			if (textEditNodeID == null || textEditNodeID == "") return;
			name = XMLDocReader.GetAttributeValue(textEditNode, "name");

			reader.LoadDocumentXML(textEditNode.OuterXml);
			
			rect = GetRectangle(textEditNode);
			
			//Font node
			if (strFontID == null || strFontID == "")
			{
				XmlNode fontNode = reader.GetNode("Font");
				GetFontInfo(fontNode, ref fonInfo);
			}
			
			//text color
			XmlNode colorNode = reader.GetNode("Color");
			GetColor(colorNode, ref color);
			
			XmlNode dataNode = reader.GetNode("Content");
			if (dataNode !=null)
			{
				content = dataNode.InnerText;
			}

			int fontObjectIndex = -1;
				fontObjectIndex = flashMovie.AddFont(
					fonInfo.Name, 
					(int)fonInfo.Size, 
					fonInfo.Bold, 
					fonInfo.Italic,
					fonInfo.Antialias,
					fonInfo.Embedded,
					fonInfo.Charset);
			int textEditObjectIndex = flashMovie.AddTextEdit(
				name, content,
				color.R,color.G,color.B,color.A,
				fontObjectIndex,
				rect.Left, rect.Top, rect.Right, rect.Bottom);
			flashMovie.TEXT_MultiLine = true;
			flashMovie.TEXT_NoSelect = true;
			flashMovie.TEXT_WordWrap = true;
			movieObjInfo.SetObjectInfo(textEditNodeID, "Text", textEditObjectIndex, 0);
			movieObjectInfoList.Add(textEditNodeID, movieObjInfo);
			
		}
		/// <summary>
		/// Maps a named character set to the library enum. The names must match exactly, including
		/// "sctPunctiatuinChars" as written. Unknown names fall back to all characters.
		/// </summary>
		private SWFCharsType GetCharsetTypeFromString(string charsetTypeInString)
		{
			SWFCharsType charsetType = SWFCharsType.CharsAll;
			switch (charsetTypeInString)
			{
				case "sctAllChars":
					charsetType = SWFCharsType.CharsAll;
					break;
				case "sctAllEnglishChars":
					charsetType = SWFCharsType.CharsEnglish;
					break;
				case "sctLowerCaseChars":
					charsetType = SWFCharsType.CharsLowerCase;
					break;
				case "sctNumberChars":
					charsetType = SWFCharsType.CharsNumbers;
					break;
				case "sctPunctiatuinChars":
					charsetType = SWFCharsType.CharsPunctiation;
					break;
				case "sctUppercaseChars":
					charsetType = SWFCharsType.CharsUpperCase;
					break;
			}
			return (charsetType);
		}
		
		/// <summary>
		/// Adds characters to the font added just before, from a Chars child. Type "1" treats the
		/// inner text as a set name, and type "2" adds the inner text itself as the characters. Any
		/// other type, or no Chars child, adds nothing.
		/// </summary>
		private void AddCharacterset(XmlNode fontNode)
		{
			XmlNode charsetNode;
			string strCharsetType = "";
			SWFCharsType charsetType = SWFCharsType.CharsAll;

			charsetNode = XMLDocReader.GetChildNode(fontNode, "Chars");
			if (charsetNode == null) return; //No charater set specified

			strCharsetType = XMLDocReader.GetAttributeValue(charsetNode, "type");
			if (strCharsetType == "1") // set type character set
			{
				charsetType = GetCharsetTypeFromString(charsetNode.InnerText);
				flashMovie.FONT_AddChars(charsetType);
			}
			else if (strCharsetType == "2") // user defined character set 
			{
				flashMovie.FONT_AddChars2(charsetNode.InnerText, false);
			}
		}

		/// <summary>
		/// Adds a standalone font, limits its characters through AddCharacterset, and registers it
		/// as type "Font". Text elements can then reuse it through their fontID attribute instead
		/// of defining their own Font child.
		/// </summary>
		private void AddFontToMovie(XmlNode fontNode)
		{
			FontInfo fonInfo = new FontInfo();
			string strFontNodeID = "";
			MovieObjectInfo movieObjInfo = new MovieObjectInfo();
			
			
			if (fontNode == null) return;

			strFontNodeID = XMLDocReader.GetAttributeValue(fontNode, "id");
			
			if (strFontNodeID == null || strFontNodeID == "") return;

			GetFontInfo(fontNode, ref fonInfo);

			//Add font to swf library 
			int fontObjectIndex = flashMovie.AddFont(
				fonInfo.Name, 
				(int)fonInfo.Size, 
				fonInfo.Bold, 
				fonInfo.Italic,
				fonInfo.Antialias,
				fonInfo.Embedded,
				fonInfo.Charset);
			
			//Add charecterset to font , inside font definition
			AddCharacterset(fontNode);
			
			//store the object information
			movieObjInfo.SetObjectInfo(strFontNodeID, "Font", fontObjectIndex, 0);
			movieObjectInfoList.Add(strFontNodeID, movieObjInfo);
		}
		/// <summary>
		/// Imports another SWF file as an object. includeMode defaults to "seimSprite", and unknown
		/// mode names also fall back to Sprite. The object is registered as "ExtSprite" only when
		/// src names an existing file; GetObjectType treats that type like a sprite when placed.
		/// </summary>
		private void AddExtSpriteToMovie(XmlNode extSpriteNode)
		{
			string strExtSpriteID, strExportName;
			string fileName, strIncludeMode;
			if (extSpriteNode == null) return;

			strExtSpriteID = XMLDocReader.GetAttributeValue(extSpriteNode, "id");
			if (strExtSpriteID == null || strExtSpriteID == "") return;
			MovieObjectInfo movieObj = new MovieObjectInfo();
			fileName = XMLDocReader.GetAttributeValue(extSpriteNode, "src");
			SWFExtIncludeMode includeMode = SWFExtIncludeMode.Sprite;
			strIncludeMode = XMLDocReader.GetAttributeValue(extSpriteNode, "includeMode");
			
			if (strIncludeMode == null) strIncludeMode = "seimSprite";
			includeMode = GetExtSpriteIncludeMode(strIncludeMode);
			if (fileName != null &&	fileName != "" && File.Exists(fileName))
			{
				int extSpriteMovieObjectIndex = flashMovie.AddExternalSWF(fileName, includeMode, true);
				movieObj.SetObjectInfo(strExtSpriteID, "ExtSprite", extSpriteMovieObjectIndex, 0);
				movieObjectInfoList.Add(strExtSpriteID, movieObj);
			}

			strExportName = XMLDocReader.GetAttributeValue(extSpriteNode, "exportName");
			if (strExportName != null && strExportName != "")
			{
				flashMovie.ExportAssets(strExportName, flashMovie.CurrentObjectID);
			}
		}
		/// <summary>
		/// Adds a button, registers it as type "Button", and then fills its four states from the
		/// Up, Down, Over and HitTest children before compiling an optional Script child. The
		/// states refer to objects by objectID, so those shapes or sprites must be defined earlier
		/// in the document.
		/// </summary>
		private void AddButtonToMovie(XmlNode buttonNode)
		{
			string strButtonID, buttonNodeProps;
			bool menu = false;
			bool track = true;
			MovieObjectInfo movieObject = new MovieObjectInfo();

			// get button id
			strButtonID = XMLDocReader.GetAttributeValue(buttonNode, "id");
			if (strButtonID == null || strButtonID == "") return;

			//get hasMenu property of button
			buttonNodeProps = XMLDocReader.GetAttributeValue(buttonNode, "hasMenu");
			if (buttonNodeProps != null) 
			{
				if (buttonNodeProps.ToLower() == "true")
				{
					menu = true;
				}
			}

			// advanceMode can only turn the menu flag off. With hasMenu="true" and
			// advanceMode="false", the button is added with menu false.
			buttonNodeProps = XMLDocReader.GetAttributeValue(buttonNode, "advanceMode");
			if (buttonNodeProps != null) 
			{
				if (buttonNodeProps.ToLower() == "false")
				{
					menu = false;
				}
			}

			//adding button object to movie
			int buttonObjectIndex = flashMovie.AddButton(menu, track);

			//store object information
			movieObject.SetObjectInfo(strButtonID, "Button", buttonObjectIndex, 0);
			movieObjectInfoList.Add(strButtonID, movieObject);

			//adding objects to different button state
			AddButtonStatesObject(buttonNode, "Up");
			AddButtonStatesObject(buttonNode, "Down");
			AddButtonStatesObject(buttonNode, "Over");
			AddButtonStatesObject(buttonNode, "HitTest");

			//adding button script 
			AddButtonScript(buttonNode);
		}
		/// <summary>
		/// Looks for the child named by state inside the button and adds the referenced object to
		/// that state. A Shape uses BUTTON_AddShape, and any other registered type uses
		/// BUTTON_AddSprite. A missing child, a missing objectID or an unregistered id adds nothing
		/// for that state.
		/// </summary>
		private void AddButtonStatesObject(XmlNode buttonNode,string state)
		{
			MovieObjectInfo objInfo = new MovieObjectInfo();
			XMLDocReader reader = new XMLDocReader();
			XmlNode childNode;
			string referenceObjectID = null;

			if (buttonNode == null) return;
			reader.LoadDocumentXML(buttonNode.OuterXml);
			childNode = reader.GetNode(state);
			if (childNode != null)
			{
				referenceObjectID = XMLDocReader.GetAttributeValue(childNode, "objectID");
				if (referenceObjectID != null && referenceObjectID != "")
				{
					if (GetObjectInfoFromObjecteID(referenceObjectID, ref objInfo))
					{
						if (objInfo.objectType == "Shape")
						{
							SWFButtonState state1;
							state1 = GetButtonStateFromString(state);
							flashMovie.BUTTON_AddShape(objInfo.objectIndex, state1);
						}
						else
						{
							SWFButtonState state1;
							state1 = GetButtonStateFromString(state);
							flashMovie.BUTTON_AddSprite(objInfo.objectIndex, state1);
						}
					}
				}
			}
		}
		/// <summary>
		/// Compiles the text of the button's Script child as the button's event code. A button
		/// without a Script child gets no code.
		/// </summary>
		private void AddButtonScript(XmlNode buttonNode)
		{
			XMLDocReader reader = new XMLDocReader();
			XmlNode childNode = null;
			reader.LoadDocumentXML(buttonNode.OuterXml);

			childNode = reader.GetNode("Script");
			if (childNode != null)
			{
				flashMovie.BUTTON_CompileEvent(childNode.InnerText);
			}
		}

		/// <summary>
		/// Converts a state name to the library enum. Unknown names map to the Up state.
		/// </summary>
		private SWFButtonState GetButtonStateFromString(string state)
		{
			SWFButtonState downState = SWFButtonState.SwfButStateUp;
			switch (state)
			{
				case "Down":
					downState = SWFButtonState.SwfButStateDown;
					break;
				case "Over":
					downState = SWFButtonState.SwfButStateOver;
					break;
				case "HitTest":
					downState = SWFButtonState.SwfButStateHitTest;
					break;
			}
			return downState;
		}

		/// <summary>
		/// Handles the elements allowed inside a Sprite. PlaceObject, RemoveObject, ShowFrame and
		/// Script go to their sprite variants through the false flag. Rotate, Translate and
		/// SpriteScript use the same PLACE_ calls as at top level. Other names are ignored.
		/// </summary>
		private void AddObjectToSprite(XmlNode objectNode)
		{
			switch (objectNode.Name)
			{
				case ("PlaceObject"):
					AddPlaceObjectToMovie(objectNode, false);
					break;
				case ("RemoveObject"):
					AddRemoveObjectToMovie(objectNode, false);
					break;
				case ("ShowFrame"):
					AddShowFrameToMovie(objectNode, false);
					break;
				case ("Rotate"):
					AddRotateToMovie(objectNode);
					break;
				case ("Translate"):
					AddTranslateToMovie(objectNode);
					break;
				case ("SpriteScript"):
					AddSpriteScriptToMovie(objectNode);
					break;
				case ("Script"):
					AddScriptToMovie(objectNode, false);
					break;
			}
		}
		private void AddPlaceObjectToMovie(XmlNode placeNode)
		{
			AddPlaceObjectToMovie(placeNode, true);
		}
		/// <summary>
		/// Places a registered object at a depth, either in the main timeline or in the sprite
		/// being built. Missing objectID or depth throws. An objectID that is not registered is
		/// skipped silently. name is assigned through PLACE_Name right after the placement call, so
		/// it applies to that placement.
		/// </summary>
		private void AddPlaceObjectToMovie(XmlNode placeNode, bool addToMainMovie)
		{
			string referenceObjectID, strDepth;
			string objectName = null;
			int depth;
			MovieObjectInfo objInfo = new MovieObjectInfo();

			referenceObjectID = XMLDocReader.GetAttributeValue(placeNode, "objectID");
			strDepth = XMLDocReader.GetAttributeValue(placeNode, "depth");
			objectName = XMLDocReader.GetAttributeValue(placeNode, "name");

			// Both attributes are checked here, although the message names only the id.
			if (referenceObjectID == null || referenceObjectID == ""|| strDepth == null ||strDepth ==	 "" ) throw (new XMLToFlashConverterException("You need to specify id attribute of Placeobject tag."));
			depth = int.Parse(strDepth);
			if (GetObjectInfoFromObjecteID(referenceObjectID, ref objInfo))
			{
				if (addToMainMovie)
				{
					flashMovie.PlaceObject(GetObjectType(objInfo.objectType), objInfo.objectIndex, depth);
				}
				else
				{
					flashMovie.SPRITE_PlaceObject(GetObjectType(objInfo.objectType), objInfo.objectIndex, depth);
				}
				if (objectName != null && objectName != "")
				{
					flashMovie.PLACE_Name = objectName;
				}
				
			}
		}

		private void AddRemoveObjectToMovie(XmlNode removeObjectNode)
		{
			AddRemoveObjectToMovie(removeObjectNode, true);
		}
		/// <summary>
		/// Removes whatever is at the given depth, in the main timeline or the current sprite. A
		/// missing or empty depth is ignored, while a non-numeric depth makes int.Parse throw.
		/// </summary>
		private void AddRemoveObjectToMovie(XmlNode removeObjectNode, bool addToMainMovie)
		{
			if (removeObjectNode == null) return;
			string strDepth = XMLDocReader.GetAttributeValue(removeObjectNode, "depth"); 
			if (strDepth == null || strDepth == "") return;

			if (addToMainMovie)			{
				flashMovie.RemoveObject(int.Parse(strDepth));
			}
			else
			{
				flashMovie.SPRITE_RemoveObject(int.Parse(strDepth));
			}
		}
		/// <summary>
		/// Sets the translation through PLACE_SetTranslate, so it depends on the placement state
		/// left by the preceding PlaceObject. Missing or empty left and top default to 0.
		/// </summary>
		private void AddTranslateToMovie(XmlNode translateNode)
		{
			string strLeft, strTop;
			strLeft = XMLDocReader.GetAttributeValue(translateNode, "left");
			strTop = XMLDocReader.GetAttributeValue(translateNode, "top");
			if (strLeft == null || strLeft == "") strLeft = "0";
			if (strTop == null || strTop == "") strTop = "0";

			flashMovie.PLACE_SetTranslate(int.Parse(strLeft), int.Parse(strTop));
		}
		/// <summary>
		/// Sets the rotation through PLACE_SetRotate. A missing angle defaults to 0. float.Parse
		/// uses the current culture, so "12.5" can fail where the decimal separator is a comma.
		/// </summary>
		private void AddRotateToMovie(XmlNode translateNode)
		{
			string strAngle;
			strAngle = XMLDocReader.GetAttributeValue(translateNode, "angle");
			if (strAngle == null || strAngle == "") strAngle = "0";

			flashMovie.PLACE_SetRotate(float.Parse(strAngle));
		}

		private void AddShowFrameToMovie(XmlNode showFrameNode)
		{
			AddShowFrameToMovie(showFrameNode, true);
		}
		/// <summary>
		/// Emits count frames, defaulting to 1 when count is missing or empty. For example,
		/// count="24" at a frame rate of 12 shows the current content for two seconds.
		/// </summary>
		private void AddShowFrameToMovie(XmlNode showFrameNode, bool addToMainMovie)
		{
			string strCount = XMLDocReader.GetAttributeValue(showFrameNode, "count");
			if (strCount == null || strCount == "") strCount = "1";
			if (addToMainMovie)
			{
				flashMovie.ShowFrame(int.Parse(strCount));
			}
			else
			{
				flashMovie.SPRITE_ShowFrame(int.Parse(strCount));
			}
		}

		/// <summary>
		/// In the main timeline it defers to the one-argument overload. Inside a sprite it opens a
		/// sprite script with SPRITE_AddScript before compiling, which is why both calls must stay
		/// in that order.
		/// </summary>
		private void AddScriptToMovie(XmlNode scrptNode, bool addtoMainMovie)
		{
			if (addtoMainMovie)
			{
				AddScriptToMovie(scrptNode);
			}
			else
			{
				string strScript = scrptNode.InnerText;
				if (strScript != null || strScript != "")
				{
                    flashMovie.SPRITE_AddScript();
					flashMovie.SCRIPT_Compile(strScript);
				}
			}
		}
		/// <summary>
		/// Opens a frame script with AddScript and then compiles the element's text into it.
		/// </summary>
		private void AddScriptToMovie(XmlNode scrptNode)
		{
			string strScript = scrptNode.InnerText;
			if (strScript != null || strScript != "")
			{
                flashMovie.AddScript();
				flashMovie.SCRIPT_Compile(strScript);
			}
		}

		/// <summary>
		/// Uses InnerXml instead of InnerText, so any markup inside the element becomes part of the
		/// script. Escaped characters are turned back by hand.
		/// </summary>
		private void AddSpriteScriptToMovie(XmlNode scrptNode)
		{

            string strScript = scrptNode.InnerXml;
			if (strScript != null ||  strScript != "")
			{	
				strScript = Regex.Replace(strScript, "&lt;", "<");
				strScript = Regex.Replace(strScript, "&gt;", ">");
				// "&amp;" is replaced last. For example, "&amp;lt;" becomes "&lt;" and is not
				// turned into "<".
				strScript = Regex.Replace(strScript, "&amp;", "&");

				// Compiles the script as an event handler for the current placement, through the
				// PLACE_ member.
				flashMovie.PLACE_CompileEvent(strScript);
				string log;
				log = flashMovie.ASCompilerLog;
					
			}
		}

		/// <summary>
		/// Adds a sound from the src file, exports it when exportName is set, and registers it as
		/// type "Sound" so StartSound can refer to it by id. If the library throws while loading
		/// the file, the method returns without exporting or registering.
		/// </summary>
		private void AddSoundToMovie(XmlNode soundNode)
		{
			string strSoundID ="";
			string filePath ="";
			string exportName = "";
			int iSoundObjectIndex = 0;
			MovieObjectInfo objectInfo = new MovieObjectInfo();
			
			strSoundID = XMLDocReader.GetAttributeValue(soundNode, "id");
			if ( strSoundID == "" ) return;

			filePath = XMLDocReader.GetAttributeValue(soundNode, "src");
			
			if ( filePath != "")
			{
				try
				{
					iSoundObjectIndex = flashMovie.AddSoundFromFileName(filePath);
				}
				catch
				{
					return;
				}

				exportName = XMLDocReader.GetAttributeValue(soundNode, "exportName");

				if ( exportName != "") 
				{
					int CurrentObjectID = flashMovie.CurrentObjectID; 
					flashMovie.ExportAssets(exportName, CurrentObjectID);
				}

				//store object information
				objectInfo.SetObjectInfo(strSoundID, "Sound", iSoundObjectIndex, 0);
				//traverse insert it into soundList 
				movieObjectInfoList.Add(strSoundID, objectInfo);

			}
		}
		/// <summary>
		/// Starts a sound registered earlier under soundID. When soundID is missing or not
		/// registered, the method does nothing. The optional attributes override the defaults:
		/// autoLoop true, loopCount 1, syncNoMultiple false and syncStop false.
		/// </summary>
		private void AddStartSoundToMovie(XmlNode startSoundNode)
		{
			string referenceSoundID;
			int loopCount = 1;			//Sound would be played once(default)
			bool autoLoop = true;		//Sound would continue to loop automatically(default)
			bool syncNoMultiple = false;	//not to prevent multiple instances
			bool syncStop = false;	
			MovieObjectInfo soundInfo;
			string buffer = "";

			
			referenceSoundID = XMLDocReader.GetAttributeValue(startSoundNode, "soundID");
			if (referenceSoundID == "" || referenceSoundID == null) return;
		

			int index = movieObjectInfoList.IndexOfKey(referenceSoundID);
			if (index != -1) 
			{
				soundInfo = (MovieObjectInfo)movieObjectInfoList.GetByIndex(index);
			

				//get the attributes if any
				buffer = XMLDocReader.GetAttributeValue(startSoundNode, "autoLoop");
				if ( buffer != null && buffer != "" ) autoLoop = bool.Parse(buffer);

				buffer = XMLDocReader.GetAttributeValue(startSoundNode, "loopCount");
				if ( buffer != null && buffer != "" ) loopCount = int.Parse(buffer);
			
				buffer = XMLDocReader.GetAttributeValue(startSoundNode, "syncNoMultiple");
				if ( buffer != null && buffer != "" ) syncNoMultiple = bool.Parse(buffer);

				buffer = XMLDocReader.GetAttributeValue(startSoundNode, "syncStop");
				if ( buffer != null && buffer != "" ) syncStop = bool.Parse(buffer);
				

				flashMovie.StartSound2(soundInfo.objectIndex, autoLoop, loopCount, syncNoMultiple, syncStop);
			}
		}
		/// <summary>
		/// Adds a video from src and records both its index and its frame count, read from
		/// VIDEO_FrameCount right after the add. The stored count is what ShowVideo later uses to
		/// size the timeline.
		/// </summary>
		private void AddVideoToMovie(XmlNode videoNode)
		{
			string strVideoID = "", filePath = "";
			int iVideoObjectIndex = 0, frameCount = 0;
			MovieObjectInfo objectInfo = new MovieObjectInfo();

			//get information about the video
			strVideoID = XMLDocReader.GetAttributeValue(videoNode, "id");
			if ( strVideoID == "" ) return; //Check for the necesary information

			filePath = XMLDocReader.GetAttributeValue(videoNode, "src");
			
			if ( filePath != null)
			{
				//Add video to the SWF
				iVideoObjectIndex = flashMovie.AddVideoFromFileName(filePath);

				//Query the number of frame in the video file 
				frameCount = flashMovie.VIDEO_FrameCount;

				//store object information
				objectInfo.SetObjectInfo(strVideoID, "Video", iVideoObjectIndex, 0, frameCount);
				movieObjectInfoList.Add(strVideoID, objectInfo);
			}
		}

		/// <summary>
		/// Shows as many frames as the referenced video holds. For example, a 150-frame video
		/// registered earlier gives ShowFrame(150). An unregistered or missing objectID adds no
		/// frames.
		/// </summary>
		private void AddShowVideoToMovie(XmlNode showVideoNode)
		{
			MovieObjectInfo videoInfo = new MovieObjectInfo();
			int frameCount = 0;
			string referenceVideoID = XMLDocReader.GetAttributeValue(showVideoNode, "objectID");

			if (GetObjectInfoFromObjecteID(referenceVideoID, ref videoInfo))
			{
				frameCount = videoInfo.videoFrameCount;
				flashMovie.ShowFrame(frameCount);
			}
		}
		
		/// <summary>
		/// Maps a stored type name to the library object type. Sprite and ExtSprite both place as
		/// sprites. Any other name, such as "Font" or "Sound", falls back to SWFShape.
		/// </summary>
		private SWFObjectType GetObjectType(string objectName)
		{
			SWFObjectType objType = SWFObjectType.SWFShape;
			switch (objectName)
			{
				case "Shape":
					objType = SWFObjectType.SWFShape;
					break;
				case "Sprite":
				case "ExtSprite":
					objType = SWFObjectType.SWFSprite;
					break;
				case "Text":
					objType = SWFObjectType.SWFText;
					break;
				case "Button":
					objType = SWFObjectType.SWFButton;
					break;
				case "Video":
					objType = SWFObjectType.SWFVideo;
					break;
			}
			return objType;
		}
		/// <summary>
		/// Maps includeMode names to the library enum. Only "seimNoFrameRoot", "seimResource" and
		/// "seimRoot" are recognized; everything else, including the default "seimSprite", gives
		/// Sprite.
		/// </summary>
		private SWFExtIncludeMode GetExtSpriteIncludeMode(string includeMode)
		{
			SWFExtIncludeMode mode = SWFExtIncludeMode.Sprite;
			switch (includeMode)
			{
				case "seimNoFrameRoot":
					mode = SWFExtIncludeMode.NoFrameRoot;
					break;
				case "seimResource":
					mode = SWFExtIncludeMode.Resource;
					break;
				case "seimRoot":
					mode = SWFExtIncludeMode.Root;
					break;
			}
			return mode;
		}

		/// <summary>
		/// Files that IsThisJPEGFile accepts go straight to the library. Other formats are loaded
		/// through the SWFScoutImgAddon image loader, which is connected to this movie for the
		/// single call and disconnected afterwards. Any exception is swallowed and -1 is returned;
		/// callers treat -1 as "no image".
		/// </summary>
		private int AddImageFromFile(string imageFileName)
		{
			int imageObjectIndex = -1;
			
			try
			{
				if (IsThisJPEGFile(imageFileName))
				{
					imageObjectIndex = flashMovie.AddImageFromFilename(imageFileName);
				}
				else
				{
                    SWFScoutImgAddon.ImageLoader imageAddOn = new SWFScoutImgAddon.ImageLoaderClass();
					imageAddOn.ConnectToSWFLibrary(flashMovie);
					imageObjectIndex = imageAddOn.AddImageFromFileNameEx(imageFileName);
					imageAddOn.DisconnectFromSWFLibrary();
				}
			}
			catch (System.Exception)
			{
			}
			return imageObjectIndex;
		}
		/// <summary>
		/// Looks up an id in the registry. On success it copies the entry into objectInfo and
		/// returns true. A null id or an unregistered id returns false and leaves objectInfo as the
		/// caller passed it.
		/// </summary>
		private bool GetObjectInfoFromObjecteID(string objectID, ref MovieObjectInfo objectInfo)
		{
			bool getSuccess = false;
			
			if (movieObjectInfoList !=null && objectID != null)
			{
				int index = movieObjectInfoList.IndexOfKey(objectID);
				if (-1 != index)
				{
					objectInfo = (MovieObjectInfo)movieObjectInfoList.GetByIndex(index);
					getSuccess = true;
				}
			}
			
			return getSuccess;
		}

		/// <summary>
		/// Fills fontInfo from a Font element. The bold, italic, antialias and embedded flags are
		/// only ever set to true, when the attribute is "true" in any case, so values already true
		/// in fontInfo stay true. A null fontNode leaves fontInfo unchanged.
		/// </summary>
		private void GetFontInfo(XmlNode fontNode, ref FontInfo fontInfo)
		{
			XMLDocReader reader = new XMLDocReader();
			string strBuffer = null;
			//GETTING ATTRIBUTES
			
			if (fontNode == null) return;
			strBuffer = XMLDocReader.GetAttributeValue(fontNode, "bold");
			if (strBuffer != null)
			{
				if (strBuffer.ToLower() == "true")	fontInfo.Bold = true;
			}
			strBuffer = XMLDocReader.GetAttributeValue(fontNode, "italic");
			if (strBuffer != null)
			{

				if (strBuffer.ToLower() == "true")	fontInfo.Italic = true;
			}
			
			strBuffer = XMLDocReader.GetAttributeValue(fontNode, "antialias");
			if (strBuffer != null)
			{
				if (strBuffer.ToLower() == "true")	fontInfo.Antialias = true;
			}
			strBuffer = XMLDocReader.GetAttributeValue(fontNode, "embedded");
			if (strBuffer != null)
			{	
				if (strBuffer.ToLower() == "true")	fontInfo.Embedded = true;
			}
			
			strBuffer = XMLDocReader.GetAttributeValue(fontNode, "charset");
			// charset goes through byte.Parse, so it must be a number from 0 to 255.
			if ( strBuffer != null) fontInfo.Charset = byte.Parse(strBuffer);
			
			reader.LoadDocumentXML(fontNode.OuterXml);
			
			XmlNode nameNode = reader.GetNode("Name");
			// The name defaults to "Arial" when the Name child is missing or empty. Size changes
			// only when a non-empty Size child parses as a float.
			fontInfo.Name = "Arial";//default font name if no name is specified
			if (nameNode != null)
			{
				if (nameNode.InnerText !=null)
				{
					if (nameNode.InnerText != "")
						fontInfo.Name = nameNode.InnerText;
				}
			}

			XmlNode sizeNode = reader.GetNode("Size");
			if (sizeNode != null)
			{
				if (sizeNode.InnerText != null)
				{
					if (sizeNode.InnerText != "")
						fontInfo.Size = float.Parse(sizeNode.InnerText);
				}
			}
		}
		/// <summary>
		/// Reads r, g, b and alpha, treating missing or empty values as 0, 0, 0 and 255. byte.Parse
		/// confines each value to 0 to 255 before Color.FromArgb, which takes alpha first.
		/// </summary>
		private void GetColor(XmlNode colorNode, ref Color color)
		{
			string red =  XMLDocReader.GetAttributeValue(colorNode, "r");
			if (red == null || red == "") red = "0";
			string green = XMLDocReader.GetAttributeValue(colorNode, "g");
			if (green == null || green == "") green = "0";
			string blue = XMLDocReader.GetAttributeValue(colorNode, "b");
			if (blue == null || blue == "") blue = "0";
			string alpha = XMLDocReader.GetAttributeValue(colorNode, "alpha");
			if (alpha == null || alpha == "") alpha = "255";
			
            color = Color.FromArgb(
				byte.Parse(alpha), 
				byte.Parse(red), 
				byte.Parse(green), 
				byte.Parse(blue));
		}

		/// <summary>
		/// Decides by the text after the last dot, lower-cased. For example, "Photo.JPG" and
		/// "scan.jpeg" are accepted, "photo.jpg.png" is not, and ".jpg" is rejected because its
		/// only dot is at index 0.
		/// </summary>
		private bool IsThisJPEGFile(string fileName)
		{
			bool jpegFile = false;
			int beginIndex = 0;
			fileName = fileName.ToLower();
			beginIndex = fileName.LastIndexOf(".");
			if (beginIndex > 0)
			{
				jpegFile = fileName.Substring(beginIndex).Contains("jpg");
				if (jpegFile == false)
				{
					jpegFile = fileName.Substring(beginIndex).Contains("jpeg");
				}
			}

			return jpegFile;

		}

		/// <summary>
		/// Adds a line style only when the LineStyle element has a width and a Color child. The
		/// style uses the color's channels, a hasAlpha flag parsed with bool.Parse (defaulting to
		/// false), and the integer width. It then becomes the shape's current line style through
		/// SHAPE_LineStyleNum.
		/// </summary>
		private void ReadAndAddLineStyle(XmlNode lineStyleNode)
		{
			Color color = new Color();
			string strWidth ="";
			strWidth = XMLDocReader.GetAttributeValue(lineStyleNode, "width");
			if (strWidth != null && strWidth != "")
			{
				XMLDocReader fillStyleReader = new XMLDocReader();
				fillStyleReader.LoadDocumentXML(lineStyleNode.OuterXml);
				XmlNode childNode = fillStyleReader.GetNode("Color");
				if (childNode != null)
				{
					string strHasAlpha = XMLDocReader.GetAttributeValue(childNode, "hasAlpha");
					if (strHasAlpha == null || strHasAlpha == "") strHasAlpha = "false";
					GetColor(childNode, ref color);

					//add style
					int lineStyleNum = flashMovie.SHAPE_AddLineStyle(
						color.R, 
						color.G, 
						color.B,
						bool.Parse(strHasAlpha.ToLower()),
						color.A, 
						int.Parse(strWidth));

					//make it global
					flashMovie.SHAPE_LineStyleNum = lineStyleNum;
				}
			}
		}

		/// <summary>
		/// The element's inner text is the path of the sound file to load as background sound.
		/// </summary>
		private void AddBackGroundSoundToMovie(XmlNode bakgroundSoundNode)
		{
			string bkgroundSoundPath = bakgroundSoundNode.InnerText;
			flashMovie.LoadBackgroundsoundFromFileName(bkgroundSoundPath);
		}
		/// <summary>
		/// Labels the current frame with the element's inner text.
		/// </summary>
		private void AddFrameLabel(XmlNode frameLabelNode)
		{
			string strFrameLabel = frameLabelNode.InnerText;
			flashMovie.FrameLabel = strFrameLabel;
		}
		#endregion private and protected members function
		#region private and protected members
		protected ZendaVik.Utils.ErrorTracker.ErrorTrackerBase errorTracker;
		private XMLDocReader xmlDocReader;
		
		private string xmlFileName;
		private string swfFileName;
		private int numberofObjects;
		/// <summary>
		/// Starts at 100 so that, until a header sets jpegCompress, image fills are never
		/// re-encoded.
		/// </summary>
		private int jpegCompression = 100;
		private ConversionStatus conversionStatus;

		/// <summary>
		/// Registry of converted objects keyed by XML id, holding each object's library index and
		/// type name. It is filled in document order and cleared at the start of each conversion.
		/// </summary>
		SortedList movieObjectInfoList;
		/// <summary>
		/// Recreated by every StartConversion call, so objects from one run never reach the next
		/// file.
		/// </summary>
		FlashMovie flashMovie;
		#endregion private and protected members
	}
}
