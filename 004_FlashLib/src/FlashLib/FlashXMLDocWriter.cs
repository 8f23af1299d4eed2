/*
 * Writes an XML description of a Flash movie through the XMLDocWriter base class, which keeps a
 * root node and a current node; the attributes and inner text written in these methods land on the
 * element most recently added. CreateMovieHeaderNode creates the "Movie" root, so it has to run
 * before any other call. Most Add methods append one element, either under the root or, when
 * addToRootNode is false, under whatever node is current at the time. Afterwards they point the
 * current node back at the root, or at the node saved before the call. The info structs from
 * XMLToFlashConverter.cs carry the values, and nearly every value is written as an attribute
 * string through ToString.
 */
using ZendaVik.Utils.Xml;
using System;
using System.Drawing;
using System.Xml;

namespace ZendaVik.FlashLib.FlashConverter
{
	public class FlashXMLDocWriter:XMLDocWriter		
	{

		public FlashXMLDocWriter()
		{
		}

		

		/// <summary>
		/// Every MovieAttributes field becomes one attribute on the new root. For example, right
		/// 550 and bottom 400 give right="550" bottom="400", and compressed true gives "True".
		/// frameRate is a float, so its ToString follows the current culture, and 12.5 can come out
		/// as "12,5".
		/// </summary>
		public void CreateMovieHeaderNode(MovieAttributes movieAttrib)
		{
			this.CreateRootNode("Movie");
			this.AddAttribute("framerate",movieAttrib.frameRate.ToString());
			this.AddAttribute("version",movieAttrib.version.ToString());
			this.AddAttribute("compressed",movieAttrib.compressed.ToString());
			this.AddAttribute("left",movieAttrib.left.ToString());
			this.AddAttribute("top",movieAttrib.top.ToString());
			this.AddAttribute("right",movieAttrib.right.ToString());
			this.AddAttribute("bottom",movieAttrib.bottom.ToString());
			this.AddAttribute("jpegCompress",movieAttrib.jpegCompress.ToString());
		}

		/// <summary>
		/// Converts each channel with ToString and hands off to the string overload, so 255,128,0
		/// produce r="255" g="128" b="0" on the same Background element.
		/// </summary>
		public void AddBackgroundNode(int red,int green,int blue)
		{
			this.AddBackgroundNode(red.ToString(),green.ToString(),blue.ToString());
		}

		/// <summary>
		/// Background goes directly under the root. Resetting to the root afterwards makes the next
		/// call start from the root instead of from inside Background.
		/// </summary>
		public void AddBackgroundNode(string red,string green,string blue)
		{
			this.AddChildNodeToRoot("Background",true);
			this.AddAttribute("r",red);
			this.AddAttribute("g",green);
			this.AddAttribute("b",blue);
			this.SetRootAsCurrentNode();
		}

		/// <summary>
		/// The element name is spelled "BackGroundSound", unlike "Background". The file name is
		/// stored as inner text, not as an attribute.
		/// </summary>
		public void AddBackgroundSoundNode(string soundFileName)
		{
			this.AddChildNodeToRoot("BackGroundSound",true);
			this.AddInnerText(soundFileName);
			this.SetRootAsCurrentNode();	
		}

		public void AddFrameLabel(string frameName)
		{
			// The label is the inner text of a FrameLabel element that always sits under the root,
			// whatever node was current before.
			this.AddChildNodeToRoot("FrameLabel",true);
			this.AddInnerText(frameName);
			this.SetRootAsCurrentNode();
		}

		/// <summary>
		/// With addToRootNode true, Script goes under the root and the root becomes current.
		/// Otherwise it nests under the node that was current at call time, such as an open Sprite,
		/// and that node is made current again so several nested calls can follow in a row.
		/// </summary>
		public void AddScriptNode(string script,bool addToRootNode)
		{
			if(addToRootNode)
			{
				this.AddChildNodeToRoot("Script",true);
				this.AddInnerText(script);
				this.SetRootAsCurrentNode();
				return;
			}
			
			// Saving the current node first is what lets the nested branch hand control back
			// unchanged. Without the restore, the next nested call would land inside this Script
			// element.
			XmlNode tempNode=null;
			tempNode	=this.CurrentNode;
			this.AddChildNode("Script",true);
			this.AddInnerText(script);
			//Restore the current node
			this.CurrentNode=tempNode;
		}

		/// <summary>
		/// Follows the same two-branch pattern as AddScriptNode but writes a SpriteScript element.
		/// </summary>
		public void AddSpriteScriptNode(string script,bool addToRootNode)
		{
			if(addToRootNode)
			{
				this.AddChildNodeToRoot("SpriteScript",true);
				this.AddInnerText(script);
				this.SetRootAsCurrentNode();
				return;
			}
			
			XmlNode tempNode=null;
			tempNode	=this.CurrentNode;
			this.AddChildNode("SpriteScript",true);
			this.AddInnerText(script);
			//Restore the current node
			this.CurrentNode=tempNode;
		}

		/// <summary>
		/// frameCount is written exactly as passed, so 3 gives count="3". The two branches differ
		/// only in the parent element and in which node is current afterwards.
		/// </summary>
		public void AddShowFrameNode(int frameCount,bool addToRootNode)
		{

			if(addToRootNode)
			{
			this.AddChildNodeToRoot("ShowFrame",true);
			this.AddAttribute("count",frameCount.ToString());
			this.SetRootAsCurrentNode();
				return;
			}

			XmlNode tempNode=null;
			tempNode	=this.CurrentNode;
			this.AddChildNode("ShowFrame",true);
			this.AddAttribute("count",frameCount.ToString());
			this.CurrentNode=tempNode;
		}

		/// <summary>
		/// Both branches write the same left and top attributes. Only the parent and the node left
		/// current differ.
		/// </summary>
		public void AddTranslateNode(int left,int top,bool addToRootNode)
		{
			if(addToRootNode)
			{
				this.AddChildNodeToRoot("Translate",true);
				this.AddAttribute("left",left.ToString());
				this.AddAttribute("top",top.ToString());
				this.SetRootAsCurrentNode();
				return;
			}
			
			XmlNode tempNode=null;
			tempNode	=this.CurrentNode;
			this.AddChildNode("Translate",true);
			this.AddAttribute("left",left.ToString());
			this.AddAttribute("top",top.ToString());
			//Restore the current node
			this.CurrentNode=tempNode;
		}

		/// <summary>
		/// The angle is written as the integer passed in, with no conversion of units.
		/// </summary>
		public void AddRotateNode(int rotationAngle,bool addToRootNode)
		{
			if(addToRootNode)
			{
				this.AddChildNodeToRoot("Rotate",true);
				this.AddAttribute("angle",rotationAngle.ToString());
				this.SetRootAsCurrentNode();
				return;
			}
			
			XmlNode tempNode=null;
			tempNode=this.CurrentNode;
			this.AddChildNode("Rotate",true);
			this.AddAttribute("angle",rotationAngle.ToString());
			//Restore the current node
			this.CurrentNode=tempNode;
		}

		#region Placeobject Methods
		public void AddPlaceObjectNode(string objectID,string depth,string objectType,bool addToRootNode)
		{
			// Passes a null placeName, so the resulting PlaceObject element carries no name
			// attribute.
			AddPlaceObjectNode(objectID,(string)null,depth,objectType,addToRootNode);
		}

		/// <summary>
		/// objectID, depth and objectType are written as the strings given. The name attribute is
		/// added only when placeName is neither null nor "", so both of those values leave it out.
		/// </summary>
		public void AddPlaceObjectNode(string objectID,string placeName,string depth,string objectType,bool addToRootNode)
		{
			if(addToRootNode)
			{
				this.AddChildNodeToRoot("PlaceObject",true);
				this.AddAttribute("objectID",objectID);
				this.AddAttribute("depth",depth);
				this.AddAttribute("objectType",objectType);
				
				if(placeName!="" && placeName!=null)
				{
					this.AddAttribute("name",placeName);
				}
				
				this.SetRootAsCurrentNode();
				return;
			}
			
			System.Xml.XmlNode tempNode=null;
			tempNode	=this.CurrentNode;
			this.AddChildNode("PlaceObject",true);
			this.AddAttribute("objectID",objectID);
			this.AddAttribute("depth",depth);
			this.AddAttribute("objectType",objectType);
			
			if(placeName!="" && placeName!=null)
			{
				this.AddAttribute("name",placeName);
			}

			//Restore the current node
			this.CurrentNode=tempNode;
		}
		#endregion
		#region RemoveObject Methods
		/// <summary>
		/// depth is written as given. In the nested branch the current node is restored, so further
		/// nested elements keep the same parent.
		/// </summary>
		public void AddRemoveObjectNode(string depth,bool addToRootNode)
		{
			if(addToRootNode)
			{
				this.AddChildNodeToRoot("RemoveObject",true);
				this.AddAttribute("depth",depth);
				this.SetRootAsCurrentNode();
				return;
			}
			
			XmlNode tempNode=null;
			tempNode	=this.CurrentNode;
			this.AddChildNode("RemoveObject",true);
			this.AddAttribute("depth",depth);
			this.CurrentNode=tempNode;

		}

		/// <summary>
		/// Converts depth with ToString and delegates, keeping the same addToRootNode choice.
		/// </summary>
		public void AddRemoveObjectNode(int depth,bool addToRootNode)
		{
			this.AddRemoveObjectNode(depth.ToString(),addToRootNode);

		}

		#endregion
		#region ExtSprite Methods
		/// <summary>
		/// ExtSprite elements always go under the root; no overload has an addToRootNode parameter.
		/// </summary>
		public void AddExtSpriteNode(int spriteID,string swfFileName)
		{
			this.AddChildNodeToRoot("ExtSprite",true);
			this.AddAttribute("id",spriteID.ToString());
			this.AddAttribute("src",swfFileName);
			this.SetRootAsCurrentNode();
		}

		public void AddExtSpriteNode(string spriteID,string swfFileName)
		{
			this.AddChildNodeToRoot("ExtSprite",true);
			this.AddAttribute("id",spriteID);
			this.AddAttribute("src",swfFileName);
			this.SetRootAsCurrentNode();
		}

		/// <summary>
		/// The type of spriteID decides what the third string means.
		/// AddExtSpriteNode(5,"a.swf","x") writes exportName="x", while
		/// AddExtSpriteNode("5","a.swf","x") picks the overload below and writes includeMode="x".
		/// </summary>
		public void AddExtSpriteNode(int spriteID,string swfFileName,string exportName)
		{
			this.AddChildNodeToRoot("ExtSprite",true);
			this.AddAttribute("id",spriteID.ToString());
			this.AddAttribute("src",swfFileName);
			this.AddAttribute("exportName",exportName);
			this.SetRootAsCurrentNode();
		}

		/// <summary>
		/// With a string id, the third argument becomes includeMode, not exportName.
		/// </summary>
		public void AddExtSpriteNode(string spriteID,string swfFileName,string includemode)
		{
			this.AddChildNodeToRoot("ExtSprite",true);
			this.AddAttribute("id",spriteID);
			this.AddAttribute("src",swfFileName);
			this.AddAttribute("includeMode",includemode);
			this.SetRootAsCurrentNode();
		}
		#endregion
		#region Shape Methods
		/// <summary>
		/// Builds Shape type="rectangle" with two children: Rectangle holding the edges, and
		/// FillStyle holding either an Img or a Color. Rectangle.Right and Bottom are Left+Width
		/// and Top+Height, so Rectangle(10,20,100,50) writes left="10" top="20" right="110"
		/// bottom="70".
		/// </summary>
		public void AddRectangleShapeNode(ShapeNodeInfo shapeNodeInfo)
		{
			this.AddChildNodeToRoot("Shape",true);
			this.AddAttribute("type","rectangle");
			this.AddAttribute("id",shapeNodeInfo.id);

			XmlNode tempNode=this.CurrentNode;
			
			this.AddChildNode("Rectangle",true);
			this.AddAttribute("left",shapeNodeInfo.rectangle.Left.ToString());
			this.AddAttribute("top",shapeNodeInfo.rectangle.Top.ToString());
			this.AddAttribute("right",shapeNodeInfo.rectangle.Right.ToString());
			this.AddAttribute("bottom",shapeNodeInfo.rectangle.Bottom.ToString());

			// FillStyle is a sibling of Rectangle, so both are children of Shape, and the fill
			// child added next nests inside FillStyle.
			this.AddSiblingNode("FillStyle",true);
			this.AddAttribute("style",shapeNodeInfo.fillInfo.style);

			// Only the exact string "2", as set by SeImageFillInfo, selects an image fill. "1", a
			// null style from an unset struct, or any other value writes a Color child with the
			// four channels and hasAlpha.
			if(shapeNodeInfo.fillInfo.style=="2")
			{
				this.AddChildNode("Img",true);
				this.AddAttribute("src",shapeNodeInfo.fillInfo.imageFileName);
				this.AddAttribute("mode",shapeNodeInfo.fillInfo.imageFillMode.ToString());
			}
			else
			{
				this.AddChildNode("Color",true);
				this.AddAttribute("r",shapeNodeInfo.fillInfo.color.R.ToString());
				this.AddAttribute("g",shapeNodeInfo.fillInfo.color.G.ToString());
				this.AddAttribute("b",shapeNodeInfo.fillInfo.color.B.ToString());
				this.AddAttribute("alpha",shapeNodeInfo.fillInfo.color.A.ToString());
				this.AddAttribute("hasAlpha",shapeNodeInfo.fillInfo.hasAlpha.ToString());
			}

			this.SetRootAsCurrentNode();
		}

		/// <summary>
		/// Builds Shape type="line" with a Line child holding both end points and a LineStyle
		/// sibling holding the width and a Color.
		/// </summary>
		public void AddLineShapeNode(ShapeNodeInfo shapeNodeInfo)
		{
			this.AddChildNodeToRoot("Shape",true);
			this.AddAttribute("type","line");
			this.AddAttribute("id",shapeNodeInfo.id);

			XmlNode tempNode=this.CurrentNode;
			
			this.AddChildNode("Line",true);
			this.AddAttribute("x1",shapeNodeInfo.lineInfo.p1.X.ToString());
			this.AddAttribute("y1",shapeNodeInfo.lineInfo.p1.Y.ToString());
			this.AddAttribute("x2",shapeNodeInfo.lineInfo.p2.X.ToString());
			this.AddAttribute("y2",shapeNodeInfo.lineInfo.p2.Y.ToString());

			this.AddSiblingNode("LineStyle",true);
			this.AddAttribute("width",shapeNodeInfo.lineInfo.width.ToString());

			// Color is added while LineStyle is current, so it becomes a child of LineStyle, not
			// of Shape.
			this.AddChildNode("Color",true);
			this.AddAttribute("r",shapeNodeInfo.lineInfo.color.R.ToString());
			this.AddAttribute("g",shapeNodeInfo.lineInfo.color.G.ToString());
			this.AddAttribute("b",shapeNodeInfo.lineInfo.color.B.ToString());
			this.AddAttribute("alpha",shapeNodeInfo.lineInfo.color.A.ToString());
			this.AddAttribute("hasAlpha",shapeNodeInfo.lineInfo.hasAlpha.ToString());

			this.SetRootAsCurrentNode();
		}
		#endregion
		#region Sound Methods

		public void AddSoundNode(string soundID,string soundFileName,string exportName)
		{
			this.AddChildNodeToRoot("Sound",true);
			this.AddAttribute("id",soundID);
			this.AddAttribute("src",soundFileName);
			this.AddAttribute("exportName",exportName);
			this.SetRootAsCurrentNode();
		}

		#endregion
		#region Sprite Methods

		/// <summary>
		/// The Sprite is added under the root, and the current node is not reset afterwards, so the
		/// Sprite stays current. Later calls that pass addToRootNode false then place their
		/// elements inside this Sprite until some call resets to the root.
		/// </summary>
		public void AddSpriteNode(string spriteID)
		{
			this.AddChildNodeToRoot("Sprite",true);
			this.AddAttribute("id",spriteID);
		}

		public void AddSpriteNode(string spriteID,string exportName)
		{
			// Same as the one-argument overload, plus an exportName attribute; the current node is
			// likewise left on the Sprite.
			this.AddChildNodeToRoot("Sprite",true);
			this.AddAttribute("id",spriteID);
			this.AddAttribute("exportName",exportName);
		}

		#endregion
		#region Button Methods

		/// <summary>
		/// Writes Button with id, hasMenu and advanceMode, then Up, Down, Over and HitTest as
		/// sibling children, each with its own objectID. A Script sibling is appended last only
		/// when script is neither null nor "".
		/// </summary>
		public void AddButtonNode(ButtonNodeInfo buttonNodeInfo)
		{
			this.AddChildNodeToRoot("Button",true);
			this.AddAttribute("id",buttonNodeInfo.id);
			this.AddAttribute("hasMenu",buttonNodeInfo.hasMenu);
			this.AddAttribute("advanceMode",buttonNodeInfo.advanceMode);

			this.AddChildNode("Up",true);
			this.AddAttribute("objectID",buttonNodeInfo.objectIDUp);

			this.AddSiblingNode("Down",true);
			this.AddAttribute("objectID",buttonNodeInfo.objectIDDown);

			this.AddSiblingNode("Over",true);
			this.AddAttribute("objectID",buttonNodeInfo.objectIDOver);

			this.AddSiblingNode("HitTest",true);
			this.AddAttribute("objectID",buttonNodeInfo.objectIDHitTest);

			
			if(buttonNodeInfo.script!=null && buttonNodeInfo.script!="")
			{
				this.AddSiblingNode("Script",true);
				this.AddInnerText(buttonNodeInfo.script);
			}

			this.SetRootAsCurrentNode();
		}
		#endregion

		#region Preloader Methods

		public void AddPreloaderNode(string imgFileName,string loadString,Color color1,Color color2)
		{
		}

		#endregion
		#region Font Methods

		/// <summary>
		/// Font goes under the root, and its flags are lower-cased, so true is written as "true"
		/// rather than bool.ToString's "True". Name and Size are child elements, not attributes.
		/// </summary>
		public void AddFontNode(FontInfo fontInfo,string id)
		{
			XmlNode tempNode=null;

			this.AddChildNodeToRoot("Font",true);

			this.AddAttribute("id",id);
			this.AddAttribute("italic",fontInfo.Italic.ToString().ToLower());
			this.AddAttribute("bold",fontInfo.Bold.ToString().ToLower());
			this.AddAttribute("antialias",fontInfo.Antialias.ToString().ToLower());
			this.AddAttribute("embedded",fontInfo.Embedded.ToString().ToLower());
			this.AddAttribute("charset",fontInfo.Charset.ToString());


			tempNode=this.currentNode;

			this.AddChildNode("Name",true);
			this.AddInnerText(fontInfo.Name);

			this.AddSiblingNode("Size",true);
			this.AddInnerText(fontInfo.Size.ToString());

			// When CharsetValue is set, the current node is moved back to Font before Chars is
			// added. This makes Chars a child of Font, placed after Name and Size, instead of a
			// child of Size. Its type attribute repeats Charset.
			if(fontInfo.CharsetValue!=null && fontInfo.CharsetValue!="")
			{
				this.currentNode=tempNode;
				this.AddChildNode("Chars",true);
				this.AddAttribute("type",fontInfo.Charset.ToString());
				this.AddInnerText(fontInfo.CharsetValue);
			}

			this.SetRootAsCurrentNode();
		}
		#endregion

		#region Text2 Methods
		/// <summary>
		/// Text2 gets either a fontID attribute or an inline Font element. The inline flags keep
		/// bool.ToString's "True"/"False" casing, unlike AddFontNode. Name is a child of that Font,
		/// and Size is a sibling of Name.
		/// </summary>
		public void AddText2Node(Text2NodeInfo text2NodeInfo)
		{
			this.AddChildNodeToRoot("Text2",true);
			
			XmlNode tempNode=this.currentNode;

			this.AddAttribute("id",text2NodeInfo.id);
			this.AddAttribute("left",text2NodeInfo.left.ToString());
			this.AddAttribute("top",text2NodeInfo.top.ToString());
			this.AddAttribute("align",text2NodeInfo.textAlignment.ToString()
				);

			if(text2NodeInfo.fontID!=null && text2NodeInfo.fontID!="")
			{
				this.AddAttribute("fontID",text2NodeInfo.fontID);
			}
			else
			{
				this.AddChildNode("Font",true);
				this.AddAttribute("bold",text2NodeInfo.fontInfo.Bold.ToString());
				this.AddAttribute("italic",text2NodeInfo.fontInfo.Italic.ToString());
				
				this.AddAttribute("antialias",text2NodeInfo.fontInfo.Antialias.ToString());
				this.AddAttribute("embedded",text2NodeInfo.fontInfo.Embedded.ToString());

				this.AddAttribute("charset",text2NodeInfo.fontInfo.Charset.ToString());


				this.AddChildNode("Name",true);
				this.AddInnerText(text2NodeInfo.fontInfo.Name);

				this.AddSiblingNode("Size",true);
				this.AddInnerText(text2NodeInfo.fontInfo.Size.ToString());

			}

			// Going back to the Text2 node makes Color and Content children of Text2 whichever
			// font branch ran. Without it they would nest inside the inline Font.
			currentNode=tempNode;

			this.AddChildNode("Color",true);
			this.AddAttribute("r",text2NodeInfo.textColor.R.ToString());
			this.AddAttribute("g",text2NodeInfo.textColor.G.ToString());
			this.AddAttribute("b",text2NodeInfo.textColor.B.ToString());
			this.AddAttribute("alpha",text2NodeInfo.textColor.A.ToString());

			this.AddSiblingNode("Content",true);
			this.AddInnerText(text2NodeInfo.contentText);

			this.SetRootAsCurrentNode();

		}
		#endregion

		#region TextEdit Methods

		/// <summary>
		/// The edges come from the rectangle field, so Rectangle(0,0,200,30) gives right="200"
		/// bottom="30". hasAlpha is written from the string field exactly as given.
		/// </summary>
		public void AddTextEditNode(TextEditNodeInfo textEditNodeInfo)
		{
			string leftStr	=textEditNodeInfo.rectangle.Left.ToString();
			string topStr	=textEditNodeInfo.rectangle.Top.ToString();
			string rightStr	=textEditNodeInfo.rectangle.Right.ToString();
			string bottomStr=textEditNodeInfo.rectangle.Bottom.ToString();
			
			this.AddChildNodeToRoot("TextEdit",true);

			this.AddAttribute("id",textEditNodeInfo.id);

			this.AddAttribute("left",leftStr);
			this.AddAttribute("top",topStr);
			this.AddAttribute("right",rightStr);
			this.AddAttribute("bottom",bottomStr);

			this.AddAttribute("name",textEditNodeInfo.textFieldName);

			// Saved after the attributes, while the TextEdit element is still current. It is
			// restored after the font branch so that Color and Content end up as children of
			// TextEdit.
			XmlNode tempNode=this.CurrentNode;

			if(textEditNodeInfo.fontID!=null && textEditNodeInfo.fontID!="")
			{
				this.AddAttribute("fontID",textEditNodeInfo.fontID);
			}
			else
			{
				this.AddChildNode("Font",true);
				this.AddAttribute("bold",textEditNodeInfo.fontInfo.Bold.ToString());
				this.AddAttribute("italic",textEditNodeInfo.fontInfo.Italic.ToString());
				this.AddAttribute("antialias",textEditNodeInfo.fontInfo.Antialias.ToString());
				this.AddAttribute("embedded",textEditNodeInfo.fontInfo.Embedded.ToString());

				this.AddAttribute("charset",textEditNodeInfo.fontInfo.Charset.ToString());

				this.AddChildNode("Name",true);
				this.AddInnerText(textEditNodeInfo.fontInfo.Name);

				this.AddSiblingNode("Size",true);
				this.AddInnerText(textEditNodeInfo.fontInfo.Size.ToString());
			}

			this.CurrentNode=tempNode;

			this.AddChildNode("Color",true);
			this.AddAttribute("r",textEditNodeInfo.color.R.ToString());
			this.AddAttribute("g",textEditNodeInfo.color.G.ToString());
			this.AddAttribute("b",textEditNodeInfo.color.B.ToString());
			this.AddAttribute("alpha",textEditNodeInfo.color.A.ToString());
			this.AddAttribute("hasAlpha",textEditNodeInfo.hasAlpha);


			this.AddSiblingNode("Content",true);
			this.AddInnerText(textEditNodeInfo.contentText);

			
			this.SetRootAsCurrentNode();


		}
		#endregion

		#region XHTML TextEdit method

		/// <summary>
		/// Same layout as AddTextEditNode, plus five lower-cased flags; readOnly true gives
		/// readOnly="true". Neither SetTextEditNodeInfo overload sets autoSize, so it is written as
		/// "false" unless the field was assigned directly.
		/// </summary>
		public void AddHTMLTextEditNode(TextEditNodeInfo textEditNodeInfo)
		{
			this.AddChildNodeToRoot("HTMLTextEdit",true);

			XmlNode parentNode=this.currentNode;

		
			string leftStr	=textEditNodeInfo.rectangle.Left.ToString();
			string topStr	=textEditNodeInfo.rectangle.Top.ToString();
			string rightStr	=textEditNodeInfo.rectangle.Right.ToString();
			string bottomStr=textEditNodeInfo.rectangle.Bottom.ToString();

			this.AddAttribute("id",textEditNodeInfo.id);
			this.AddAttribute("name",textEditNodeInfo.textFieldName);

			this.AddAttribute("left",leftStr);
			this.AddAttribute("top",topStr);
			this.AddAttribute("right",rightStr);
			this.AddAttribute("bottom",bottomStr);

			this.AddAttribute("noSelect",textEditNodeInfo.noSelect.ToString().ToLower());
			this.AddAttribute("wordWrap",textEditNodeInfo.wordWrap.ToString().ToLower());
			this.AddAttribute("readOnly",textEditNodeInfo.readOnly.ToString().ToLower());
			this.AddAttribute("autoSize",textEditNodeInfo.autoSize.ToString().ToLower());
			this.AddAttribute("isHTML",textEditNodeInfo.isContentHTML.ToString().ToLower());
			
			if(textEditNodeInfo.fontID!=null && textEditNodeInfo.fontID!="")
			{
				this.AddAttribute("fontID",textEditNodeInfo.fontID);
			}
			else
			{
				this.AddChildNode("Font",true);
				this.AddAttribute("bold",textEditNodeInfo.fontInfo.Bold.ToString());
				this.AddAttribute("italic",textEditNodeInfo.fontInfo.Italic.ToString());
				this.AddAttribute("antialias",textEditNodeInfo.fontInfo.Antialias.ToString());
				this.AddAttribute("embedded",textEditNodeInfo.fontInfo.Embedded.ToString());

				this.AddAttribute("charset",textEditNodeInfo.fontInfo.Charset.ToString());
				
				this.AddChildNode("Name",true);
				this.AddInnerText(textEditNodeInfo.fontInfo.Name);

				this.AddSiblingNode("Size",true);
				this.AddInnerText(textEditNodeInfo.fontInfo.Size.ToString());

				this.currentNode=parentNode;
			}

			this.CurrentNode=parentNode;

			this.AddChildNode("Color",true);
			this.AddAttribute("r",textEditNodeInfo.color.R.ToString());
			this.AddAttribute("g",textEditNodeInfo.color.G.ToString());
			this.AddAttribute("b",textEditNodeInfo.color.B.ToString());
			this.AddAttribute("alpha",textEditNodeInfo.color.A.ToString());
			this.AddAttribute("hasAlpha",textEditNodeInfo.hasAlpha);

			this.AddSiblingNode("Content",true);
			this.AddInnerText(textEditNodeInfo.contentText);

			this.SetRootAsCurrentNode();
			
		}

	    #endregion
	}
}
