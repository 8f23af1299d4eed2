/*
 * A static helper layer over the PowerPoint COM object model, used to inspect and change
 * presentations before they are exported. The static constructor finds the installed PowerPoint
 * version once and stores it in PowerPointVersion, which other methods check before they use
 * version-dependent features. Most methods take a presentation and 1-based slide and shape
 * indexes, walk Slides, Slide, Shapes and Shape, read or change one property, and release each COM
 * wrapper they obtained with Marshal.ReleaseComObject. Export helpers that must change a shape
 * work on an aligned duplicate, pass it to SlideExporter and then delete it. ConvertToPptx first
 * tries an automation object and then falls back to a round trip through an OpenDocument file.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using AnimationConversion;
using ZendaVik.Log;
using PPT = Microsoft.Office.Interop.PowerPoint;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Shapes = Microsoft.Office.Interop.PowerPoint.Shapes;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;
using GroupShapes = Microsoft.Office.Interop.PowerPoint.GroupShapes;
using FillFormat = Microsoft.Office.Interop.PowerPoint.FillFormat;
using LineFormat = Microsoft.Office.Interop.PowerPoint.LineFormat;
using ShadowFormat = Microsoft.Office.Interop.PowerPoint.ShadowFormat;
using ThreeDFormat = Microsoft.Office.Interop.PowerPoint.ThreeDFormat;
using ColorFormat = Microsoft.Office.Interop.PowerPoint.ColorFormat;
using TextFrame = Microsoft.Office.Interop.PowerPoint.TextFrame;
using Font = Microsoft.Office.Interop.PowerPoint.Font;
namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
	/// <summary>
	/// Every member is static. The only shared state is the logger and the detected version, so
	/// callers need no instance. Methods that return COM objects (GetShapeFromGroupItem,
	/// GroupWithDuplicate, AddDesignWithLayout, the TimeLine getters) hand ownership of the
	/// returned wrapper to the caller.
	/// </summary>
	public class PowerPointHandler
	{
		private static readonly LogHelper logger;
		/// <summary>
		/// Holds major.minor as a float. For example, a version string of "16.0" becomes 16f. The
		/// value stays 0 when detection finds nothing, which makes every "&lt; 12f" or "&lt; 14f"
		/// gate treat PowerPoint as too old.
		/// </summary>
		private static float powerPointVersion;
		public static float PowerPointVersion
		{
			get
			{
				return PowerPointHandler.powerPointVersion;
			}
			set
			{
				PowerPointHandler.powerPointVersion = value;
			}
		}
		/// <summary>
		/// Tries three sources in order. The first is the Version of the running instance. If
		/// reading it throws, the next source is the file version of POWERPNT.EXE under the
		/// registry InstallRoot path. Last is a newly created Application that is quit after it is
		/// read. The fallbacks run only on the exception path. If the first call returns null
		/// without throwing, the version stays at its default of 0.
		/// </summary>
		static PowerPointHandler()
		{
			PowerPointHandler.logger = new LogHelper(MethodBase.GetCurrentMethod().DeclaringType.ToString());
			if (PowerPointHandler.logger.Logger.IsDebugEnabled)
			{
				PowerPointHandler.logger.Debug("| PowerPointHandler.static()");
			}
			try
			{
				Application application = ComServer.GetActivePowerPoint();
				if (application != null)
				{
					// InvariantCulture keeps the period in "16.0" as the decimal separator on
					// machines whose locale uses a comma.
					PowerPointHandler.PowerPointVersion = float.Parse(application.Version, CultureInfo.InvariantCulture);
				}
			}
			catch
			{
				PowerPointHandler.PowerPointVersion = 0f;
				try
				{
					RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\PowerPoint\\InstallRoot", false);
					if (registryKey != null)
					{
						FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Path.Combine((string)registryKey.GetValue("Path"), "POWERPNT.EXE"));
						// Builds the float from the file version parts. For example, major 15 and
						// minor 0 give "15.0", which becomes 15f.
						PowerPointHandler.PowerPointVersion = float.Parse(versionInfo.FileMajorPart.ToString() + "." + versionInfo.FileMinorPart.ToString(), CultureInfo.InvariantCulture);
					}
				}
				catch
				{
				}
				// Registry errors are swallowed above, so a version that is still 0 is the only
				// sign that the third source is needed.
				if (PowerPointHandler.PowerPointVersion == 0f)
				{
					Application application2 = (Application)ComServer.Create("91493441-5A91-11CF-8700-00AA0060263B", () => new Application());
					if (application2 != null)
					{
						PowerPointHandler.PowerPointVersion = float.Parse(application2.Version, CultureInfo.InvariantCulture);
					}
					// The instance was created only to read its version, so it is closed again.
					application2.Quit();
				}
			}
			if (PowerPointHandler.logger.Logger.IsDebugEnabled)
			{
				PowerPointHandler.logger.Debug("- PowerPointHandler.static()");
			}
		}
		/// <summary>
		/// Returns the Object exposed by the first COM add-in whose ProgId equals progId. It uses
		/// the running PowerPoint, or a created one if getting the running instance throws. It
		/// returns null when nothing matches or when any step throws.
		/// </summary>
		public static object GetComAddinByProgId(string progId)
		{
			Application application;
			try
			{
				try
				{
					application = ComServer.GetActivePowerPoint();
				}
				catch
				{
					application = (Application)ComServer.Create("91493441-5A91-11CF-8700-00AA0060263B", () => new Application());
				}
				COMAddIns cOMAddIns = application.COMAddIns;
				// Update refreshes the add-in list before it is searched, so recently registered
				// add-ins are included.
				cOMAddIns.Update();
				// The collection is 1-based. Item takes a ref object, so the long counter is boxed
				// into index.
				for (long num = 1L; num <= cOMAddIns.Count; num += 1L)
				{
					object index = num;
					if (cOMAddIns.Item(ref index).ProgId == progId)
					{
						// index is set again because Item takes it by reference, and the second
						// call must see the same position.
						index = num;
						return cOMAddIns.Item(ref index).Object;
					}
				}
			}
			catch (Exception)
			{
			}
			return null;
		}
		/// <summary>
		/// For each shape already on the slide, adds a 100 by 100 rectangle that is almost
		/// invisible and moves it down the z-order until it sits directly under that shape. The
		/// method always returns true.
		/// </summary>
		public static bool InsertRectangles(Slide slide)
		{
			// The shapes are copied into a list first. Each AddShape call appends to slide.Shapes,
			// and looping over the live collection would also visit the new rectangles.
			List<Shape> list = new List<Shape>();
			for (int i = 1; i <= slide.Shapes.Count; i++)
			{
				list.Add(slide.Shapes[i]);
			}
			for (int j = 0; j < list.Count; j++)
			{
				Shape shape = list[j];
				// The rectangle is given a fixed name so later code can recognise these helper
				// shapes. It starts at (-1,-1), just off the slide corner.
				Shape shape2 = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, -1f, -1f, 100f, 100f);
				shape2.Name = "SolvanexSlideImage";
				// The gray has equal channels, so PowerPoint's RGB byte order does not change the
				// colour.
				shape2.Fill.ForeColor.RGB = Color.FromArgb(0, 111, 111, 111).ToArgb();
				shape2.Fill.Transparency = 0.99f;
				shape2.Line.Visible = MsoTriState.msoFalse;

				int code2;
				int code;
				// Each SendBackward moves the rectangle one place and moves the shape it passes up
				// by one. For example, with three shapes at 1, 2 and 3 and the new rectangle at 4,
				// handling the shape at 1 takes the rectangle to 3, then 2, then 1. The loop stops
				// when the rectangle is at 1 and the shape is at 2.
				do
				{
					shape2.ZOrder(MsoZOrderCmd.msoSendBackward);
					code2 = shape2.ZOrderPosition;
					code = shape.ZOrderPosition;
				}
				while (code2 >= code);
			}
			return true;
		}
		/// <summary>
		/// Returns the named tag as a string. It returns an empty string when presentation is null
		/// or tagName is null or empty. The Tags wrapper is released after it is read.
		/// </summary>
		public static string GetPresenationTagValue(PPT.Presentation presentation, string tagName)
		{
			string result = string.Empty;
			if (presentation != null && !string.IsNullOrEmpty(tagName))
			{
				Microsoft.Office.Interop.PowerPoint.Tags tags = presentation.Tags;
				result = tags[tagName].ToString(CultureInfo.InvariantCulture);
				int num = Marshal.ReleaseComObject(tags);
			}
			return result;
		}
		public static string GetSlideTagValue(PPT.Presentation presentation, int slideIndex, string tagName)
		{
			string result = string.Empty;
			// Slide indexes are 1-based, so zero or negative values skip the lookup and return an
			// empty string.
			if (presentation != null && !string.IsNullOrEmpty(tagName) && slideIndex > 0)
			{
				Slide slide = presentation.Slides[slideIndex];
				Microsoft.Office.Interop.PowerPoint.Tags tags = slide.Tags;
				result = tags[tagName].ToString(CultureInfo.InvariantCulture);
				// Wrappers are released in the reverse order of how they were obtained: tags
				// first, then the slide.
				int num = Marshal.ReleaseComObject(tags);
				int num2 = Marshal.ReleaseComObject(slide);
			}
			return result;
		}
		public static string GetShapeTagValue(PPT.Presentation presentation, int slideIndex, int shapeIndex, string tagName)
		{
			string result = string.Empty;
			// Both the slide index and the shape index must be 1 or more. Any other value returns
			// an empty string without touching COM.
			if (presentation != null && !string.IsNullOrEmpty(tagName) && slideIndex > 0 && shapeIndex > 0)
			{
				Slide slide = presentation.Slides[slideIndex];
				Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
				Shape shape = shapes[shapeIndex];
				Microsoft.Office.Interop.PowerPoint.Tags tags = shape.Tags;
				result = tags[tagName].ToString(CultureInfo.InvariantCulture);
				int num = Marshal.ReleaseComObject(tags);
				int num2 = Marshal.ReleaseComObject(shape);
				int num3 = Marshal.ReleaseComObject(shapes);
				int num4 = Marshal.ReleaseComObject(slide);
			}

			return result;
		}
		/// <summary>
		/// Returns the slide's Name. The result is empty only when presentation is null or
		/// slideIndex is below 1.
		/// </summary>
		public static string GetSlideName(PPT.Presentation presentation, int slideIndex)
		{
			string result = string.Empty;
			if (presentation != null && slideIndex > 0)
			{
				Slide slide = presentation.Slides[slideIndex];
				result = slide.Name;
				Marshal.ReleaseComObject(slide);
			}
			return result;
		}
		/// <summary>
		/// Searches the group's items by name and returns the first match. Items that do not match
		/// are released. The matching wrapper is kept alive and returned, so the caller must
		/// release it. The method returns null when no item matches.
		/// </summary>
		public static Shape GetShapeFromGroupItem(Shape groupedShape, string innerShapeName)
		{
			Shape result = null;
			GroupShapes groupItems = groupedShape.GroupItems;
			int count = groupItems.Count;
			for (int i = 1; i <= count; i++)
			{
				Shape shape = groupItems[i];
				if (shape.Name == innerShapeName)
				{
					result = shape;
					break;
				}
				Marshal.ReleaseComObject(shape);
			}
			int num = Marshal.ReleaseComObject(groupItems);
			return result;
		}
		/// <summary>
		/// Finds the group by name, finds the inner shape by name, and returns its text. The result
		/// is empty when the inner shape is missing or has no text.
		/// </summary>
		public static string GetInnerShapeTextFromGroupItem(PPT.Presentation presentation, int slideIndex, string groupedShapeName, string innerShapeName)
		{
			string result = string.Empty;
			Slide slide = presentation.Slides[slideIndex];
			Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
			Shape shape = shapes[groupedShapeName];
			Shape shapeFromGroupItem = PowerPointHandler.GetShapeFromGroupItem(shape, innerShapeName);
			// The group, shapes and slide are released before the inner shape is used. The inner
			// shape is its own wrapper and stays valid after these are released.
			int num = Marshal.ReleaseComObject(shape);
			int num2 = Marshal.ReleaseComObject(shapes);
			int num3 = Marshal.ReleaseComObject(slide);
			if (shapeFromGroupItem != null)
			{
				Microsoft.Office.Interop.PowerPoint.TextFrame textFrame = shapeFromGroupItem.TextFrame;
				if (textFrame.HasText == MsoTriState.msoTrue)
				{
					Microsoft.Office.Interop.PowerPoint.TextRange textRange = textFrame.TextRange;
					result = textRange.Text;
					int num4 = Marshal.ReleaseComObject(textRange);
				}
				int num5 = Marshal.ReleaseComObject(textFrame);
				int num6 = Marshal.ReleaseComObject(shapeFromGroupItem);
			}

			return result;
		}
		/// <summary>
		/// Looks up the shape by name and returns the text of its whole text range. It returns an
		/// empty string when the shape has no text frame.
		/// </summary>
		public static string GetShapeText(PPT.Presentation presentation, int slideIndex, string shapeName)
		{
			string result = string.Empty;
			Slide slide = presentation.Slides[slideIndex];
			Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
			Shape shape = shapes[shapeName];
			if (shape != null)
			{
				if (shape.HasTextFrame == MsoTriState.msoTrue)
				{
					Microsoft.Office.Interop.PowerPoint.TextFrame textFrame = shape.TextFrame;
					Microsoft.Office.Interop.PowerPoint.TextRange textRange = textFrame.TextRange;
					result = textRange.Text;
					int num = Marshal.ReleaseComObject(textRange);
					int num2 = Marshal.ReleaseComObject(textFrame);
				}
				int num3 = Marshal.ReleaseComObject(shape);
			}
			int num4 = Marshal.ReleaseComObject(shapes);
			int num5 = Marshal.ReleaseComObject(slide);

			return result;
		}
		/// <summary>
		/// Returns the shape's Top position in points, as PowerPoint reports it.
		/// </summary>
		public static float GetShapeTop(PPT.Presentation presentation, int slideIndex, string shapeName)
		{
			Slide slide = presentation.Slides[slideIndex];
			Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
			Shape shape = shapes[shapeName];
			float top = shape.Top;
			int num = Marshal.ReleaseComObject(shape);
			int num2 = Marshal.ReleaseComObject(shapes);
			int num3 = Marshal.ReleaseComObject(slide);
			return top;
		}
		/// <summary>
		/// Returns the shape Id formatted with InvariantCulture. Errors while reading Id are
		/// swallowed and give an empty string. The finally block releases all three wrappers on
		/// both paths.
		/// </summary>
		public static string GetShapeId(PPT.Presentation presentation, int slideIndex, string shapeName)
		{
			string result = string.Empty;
			Slide slide = presentation.Slides[slideIndex];
			Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
			Shape shape = shapes[shapeName];
			try
			{
				if (shape != null)
				{
					result = shape.Id.ToString(CultureInfo.InvariantCulture);
				}
			}
			catch
			{
			}
			finally
			{
				int num = Marshal.ReleaseComObject(shape);
				int num2 = Marshal.ReleaseComObject(shapes);
				int num3 = Marshal.ReleaseComObject(slide);
			}
			return result;
		}
		/// <summary>
		/// Returns the shape's Name, or an empty string if the index lookup or the Name read
		/// throws.
		/// </summary>
		public static string GetShapeName(PPT.Presentation presentation, int slideIndex, int shapeIndex)
		{
			string result;
			Slide slide = presentation.Slides[slideIndex];
			Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
			Shape shape = null;
			try
			{
				shape = shapes[shapeIndex];
				result = shape.Name;
			}
			catch
			{
				result = string.Empty;
			}
			finally
			{
				// shape is still null if the indexer threw, so it is released only when the lookup
				// succeeded.
				if (shape != null)
				{
					Marshal.ReleaseComObject(shape);
				}
				int num = Marshal.ReleaseComObject(shapes);
				int num2 = Marshal.ReleaseComObject(slide);
			}
			return result;
		}
		/// <summary>
		/// Produces a .pptx copy of a .ppt file. It returns false when the source is missing or
		/// PowerPoint is older than version 12. Success is judged by whether destPptxFileName
		/// exists afterwards, not by whether the calls threw. If the automation object leaves no
		/// file, ConvertThroughOpenDocument is tried as a second route.
		/// </summary>
		public static bool ConvertToPptx(string sourcePptFileName, string destPptxFileName)
		{
            if (!File.Exists(sourcePptFileName))
			{
				if (PowerPointHandler.logger.Logger.IsDebugEnabled)
				{
					PowerPointHandler.logger.Debug("| PowerPointHandler.ConvertToPptx() | source file: " + sourcePptFileName + " not exists.");
				}
				return false;
			}
			if (PowerPointHandler.PowerPointVersion < 12f)//离12版本低，不做转换
			{
				if (PowerPointHandler.logger.Logger.IsDebugEnabled)
				{
					PowerPointHandler.logger.Debug("| PowerPointHandler.ConvertToPptx() | PowerPointVersion < 12 not need to convert");
				}
				return false;
			}
			if (PowerPointHandler.logger.Logger.IsDebugEnabled)
			{
				PowerPointHandler.logger.Debug("| PowerPointHandler.ConvertToPptx() | Start ATL_PPTXAutomation");
			}
			// The object from ComServer.Create is started before any presentation is attached.
			// Attach, save and detach must then run in that order.
			ATL_PPTXAutomation.Common common = (ATL_PPTXAutomation.Common)ComServer.Create("bab1bc08-caf1-474f-836b-057dd90d88ec", () => new ATL_PPTXAutomation.CommonClass());
			common.StartAutomation();
			try
			{
				common.AttachPresentation(sourcePptFileName);
				common.SaveCopyAsPPTX(destPptxFileName);
				common.DetachPresentation();
			}
			catch (System.Exception e)
			{
				if (PowerPointHandler.logger.Logger.IsDebugEnabled)
				{
					PowerPointHandler.logger.Debug("| PowerPointHandler.ConvertToPptx() | error: " + e.Message);
				}
			}
			// A missing destination file leads to the fallback conversion. Any exception from the
			// fallback makes the method return false.
			if (!File.Exists(destPptxFileName))
			{
				try
				{
					if (PowerPointHandler.ConvertThroughOpenDocument(sourcePptFileName, destPptxFileName))
					{
						return true;
					}
					PowerPointHandler.logger.Debug("| PowerPointHandler.ConvertToPptx() | error: destination file not exists.");
					return false;
				}
				catch (System.Exception ex)
				{
					PowerPointHandler.logger.Debug("| PowerPointHandler.ConvertToPptx() | error: " + ex.Message);
					return false;
				}
			}
			else
			{
				if (PowerPointHandler.logger.Logger.IsDebugEnabled)
				{
					PowerPointHandler.logger.Debug("| PowerPointHandler.ConvertToPptx() | End ATL_PPTXAutomation");
				}
				return true;
			}
		}
		/// <summary>
		/// Converts by round trip. It opens the source without a window, saves it as OpenDocument
		/// next to the source (for example, C:\d\deck.ppt becomes C:\d\deck.ODP), closes it,
		/// reopens the ODP, and saves a copy in the default format to destFileName. The result is
		/// true only if that file exists.
		/// </summary>
		private static bool ConvertThroughOpenDocument(string sourceFileName, string destFileName)
		{
			PPT.Application application = (PPT.Application)ComServer.Create("91493441-5A91-11CF-8700-00AA0060263B", () => new PPT.Application());
			PPT.Presentations presentations = application.Presentations;
			// The arguments are ReadOnly false, Untitled true and WithWindow false. The
			// presentation is therefore opened as an untitled copy with no visible window.
			PPT._Presentation presentation = (PPT._Presentation)presentations.Open(sourceFileName, MsoTriState.msoFalse, MsoTriState.msoTrue, MsoTriState.msoFalse);
			// A one-second pause follows each open, save and close before the next COM call.
			System.Threading.Thread.Sleep(1000);
			string text = System.IO.Path.ChangeExtension(sourceFileName, ".ODP");
			presentation.SaveAs(text, PPT.PpSaveAsFileType.ppSaveAsOpenDocumentPresentation, MsoTriState.msoTrue);
			System.Threading.Thread.Sleep(1000);
			presentation.Close();
			System.Threading.Thread.Sleep(1000);
			// The ODP is reopened with the same flags. SaveCopyAs then writes the destination
			// without changing the open presentation's own path.
			PPT.Presentation presentation2 = presentations.Open(text, MsoTriState.msoFalse, MsoTriState.msoTrue, MsoTriState.msoFalse);
			System.Threading.Thread.Sleep(1000);
			((PPT._Presentation)presentation2).SaveCopyAs(destFileName, PPT.PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoTrue);
			System.Threading.Thread.Sleep(1000);
			presentation2.Close();
			int num = Marshal.ReleaseComObject(presentation2);
			int num2 = Marshal.ReleaseComObject(presentations);
			int num3 = Marshal.ReleaseComObject(application);
			System.Threading.Thread.Sleep(1000);
			if (System.IO.File.Exists(destFileName))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Returns the shape's Left, Top, Width and Height in points as a RectangleF.
		/// </summary>
		internal static RectangleF GetShapeBounds(PPT.Presentation presentation, int slideIndex, int shapeIndex)
		{
			Slide slide = presentation.Slides[slideIndex];
			Shapes shapes = slide.Shapes;
			Shape shape = shapes[shapeIndex];
			RectangleF result = new RectangleF(shape.Left, shape.Top, shape.Width, shape.Height);
			int num = Marshal.ReleaseComObject(shape);
			int num2 = Marshal.ReleaseComObject(shapes);
			int num3 = Marshal.ReleaseComObject(slide);
			return result;
		}
		/// <summary>
		/// Returns the largest font size among the runs of one line. A lineIndex of -1 means the
		/// last line. The result is 0 if the line has no runs or any COM call fails. For example, a
		/// line with runs at 18 pt and 24 pt returns 24.
		/// </summary>
		internal static float GetMaxFontSize(TextRange textRange0, int lineIndex)
		{
			float result = 0f;
			try
			{
				// Lines(-1, -1) returns every line. It is used only to get the line count that
				// resolves -1 to the last line.
				TextRange textRange = textRange0.Lines(-1, -1);
				if (lineIndex == -1)
				{
					lineIndex = textRange.Count;
				}
				TextRange textRange2 = textRange0.Lines(lineIndex, 1);
				TextRange textRange3 = textRange2.Runs(-1, -1);
				// The runs are scanned from last to first. The order has no effect on the result,
				// since the maximum is kept.
				for (int i = textRange3.Count; i > 0; i--)
				{
					TextRange textRange4 = textRange2.Runs(i, 1);
					Font font = textRange4.Font;
					if (result < font.Size)
					{
						result = font.Size;
					}
					int num = Marshal.ReleaseComObject(font);
					int num2 = Marshal.ReleaseComObject(textRange4);
				}
				int num3 = Marshal.ReleaseComObject(textRange3);
				int num4 = Marshal.ReleaseComObject(textRange2);
				int num5 = Marshal.ReleaseComObject(textRange);
			}
			catch
			{
			}
			return result;
		}
		/// <summary>
		/// Reads one paragraph's formatting into paragraphState: indent level, first and last
		/// flags, and spacing before, after and within. paragraphIndex is 1-based. Any COM error
		/// stops the filling part-way and is swallowed. The finally block releases whatever was
		/// obtained, in reverse order.
		/// </summary>
		internal static void ApplyParagraphFormat(Shape shape, short paragraphIndex, ParagraphState paragraphState)
		{
			Microsoft.Office.Interop.PowerPoint.TextFrame textFrame = null;
			TextRange textRange = null;
			TextRange textRange2 = null;
			TextRange textRange3 = null;
			ParagraphFormat paragraphFormat = null;
			try
			{
				textFrame = shape.TextFrame;
				textRange = textFrame.TextRange;
				textRange2 = textRange.Paragraphs(-1, -1);
				textRange3 = textRange2.Paragraphs(paragraphIndex, 1);
				paragraphState.IndentLevel = textRange3.IndentLevel;
				paragraphFormat = textRange3.ParagraphFormat;
				// Only paragraph 1 is the first paragraph. Paragraph 1 can also be the last when
				// it is the only one.
				paragraphState.FirstPara = (paragraphIndex == 1);
				ParagraphState lastPara = paragraphState;
				bool lastPara2;
				// Only the final paragraph can be the last one. Even that paragraph counts as last
				// only when its text does not end with the string from StringTable entry 5001.
				if (paragraphIndex == textRange2.Count)
				{
					lastPara2 = !textRange3.Text.EndsWith(StringTable.ReadEncodedString(5001));
				}
				else
				{
					lastPara2 = false;
				}
				lastPara.LastPara = lastPara2;
				// Each spacing value is passed with a flag that is true when PowerPoint measures
				// that spacing in lines rather than points.
				paragraphState.SetSpaceBefore(paragraphFormat.SpaceBefore, paragraphFormat.LineRuleBefore == MsoTriState.msoTrue);
				paragraphState.SetSpaceAfter(paragraphFormat.SpaceAfter, paragraphFormat.LineRuleAfter == MsoTriState.msoTrue);
				paragraphState.SetSpaceWithin(paragraphFormat.SpaceWithin, paragraphFormat.LineRuleWithin == MsoTriState.msoTrue);
			}
			catch
			{
			}
			finally
			{
				if (paragraphFormat != null)
				{
					int num = Marshal.ReleaseComObject(paragraphFormat);
				}
				if (textRange3 != null)
				{
					int num2 = Marshal.ReleaseComObject(textRange3);
				}
				if (textRange2 != null)
				{
					Marshal.ReleaseComObject(textRange2);
				}
				if (textRange != null)
				{
					Marshal.ReleaseComObject(textRange);
				}
				if (textFrame != null)
				{
					Marshal.ReleaseComObject(textFrame);
				}
			}
		}
		/// <summary>
		/// Turns off line, shadow, 3-D and glow on the presentation's DefaultShape, so shapes
		/// created afterwards start without those effects. Only the line step is guarded. Errors in
		/// the later steps propagate to the caller.
		/// </summary>
		internal static void ClearDefaultShapeStyle(PPT.Presentation presentation)
		{
			Shape defaultShape = presentation.DefaultShape;
			try
			{
				LineFormat line = defaultShape.Line;
				line.Visible = MsoTriState.msoFalse;
				int num = Marshal.ReleaseComObject(line);
			}
			catch
			{
			}
			ShadowFormat shadow = defaultShape.Shadow;
			shadow.Visible = MsoTriState.msoFalse;
			shadow.Blur = 0f;
			shadow.Size = 0f;
			int num2 = Marshal.ReleaseComObject(shadow);
			ThreeDFormat threeD = defaultShape.ThreeD;
			threeD.Visible = MsoTriState.msoFalse;
			int num3 = Marshal.ReleaseComObject(threeD);
			GlowFormat glow = defaultShape.Glow;
			glow.Radius = 0f;
			int num4 = Marshal.ReleaseComObject(glow);
			int num5 = Marshal.ReleaseComObject(defaultShape);
		}
		/// <summary>
		/// For each design, adds a temporary 10 by 10 rectangle to the slide master, removes its
		/// line, shadow, 3-D and glow, and makes its formatting the default for new shapes. It then
		/// deletes the rectangle.
		/// </summary>
		internal static void ClearDesignShapeStyles(PPT.Presentation presentation)
		{
			Designs designs = presentation.Designs;
			int count = designs.Count;
			for (int i = 1; i <= count; i++)
			{
				Design design = designs[i];
				Master slideMaster = design.SlideMaster;
				Microsoft.Office.Interop.PowerPoint.Shapes shapes = slideMaster.Shapes;
				Shape shape = shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0f, 0f, 10f, 10f);
				try
				{
					Microsoft.Office.Interop.PowerPoint.LineFormat line = shape.Line;
					line.Visible = MsoTriState.msoFalse;
					line.Weight = 0f;
					int num = Marshal.ReleaseComObject(line);
				}
				catch
				{
				}
				ShadowFormat shadow = shape.Shadow;
				shadow.Visible = MsoTriState.msoFalse;
				shadow.Blur = 0f;
				shadow.Size = 0f;
				int num2 = Marshal.ReleaseComObject(shadow);
				ThreeDFormat threeD = shape.ThreeD;
				threeD.Visible = MsoTriState.msoFalse;
				int num3 = Marshal.ReleaseComObject(threeD);
				GlowFormat glow = shape.Glow;
				glow.Radius = 0f;
				int num4 = Marshal.ReleaseComObject(glow);
				// SetShapesDefaultProperties must run before Delete, because it copies the
				// formatting from the shape that still exists.
				shape.SetShapesDefaultProperties();
				shape.Delete();
				int num5 = Marshal.ReleaseComObject(shape);
				int num6 = Marshal.ReleaseComObject(shapes);
				int num7 = Marshal.ReleaseComObject(slideMaster);
				int num8 = Marshal.ReleaseComObject(design);
			}
			int num9 = Marshal.ReleaseComObject(designs);
		}
		/// <summary>
		/// Returns the SlideShowTransition Duration of the slide at the given 1-based index.
		/// </summary>
		internal static float GetSlideTransitionDuration(PPT.Presentation presentation, short slideIndex)
		{
			Slide slide = presentation.Slides[(int)slideIndex];
			SlideShowTransition slideShowTransition = slide.SlideShowTransition;
			float duration = slideShowTransition.Duration;
			int num = Marshal.ReleaseComObject(slideShowTransition);
			int num2 = Marshal.ReleaseComObject(slide);
			return duration;
		}
		/// <summary>
		/// For picture shapes only, makes sure the fill has a brightness/contrast effect and a
		/// sharpen/soften effect. A missing effect is appended with its first parameter set to
		/// 0.005 or 0.2 respectively. Effects already present are left unchanged. The method does
		/// nothing for PowerPoint below version 14.
		/// </summary>
		public static void ApplyPictureEffectsToImproveImageClarity(PPT.Presentation presentation, int slideIndex, int shapeIndex)
		{
			if (PowerPointHandler.PowerPointVersion < 14f)
			{
				return;
			}
			Slide slide = presentation.Slides[slideIndex];
			Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
			Shape shape = null;
			shape = shapes[shapeIndex];
			if (shape.Type == MsoShapeType.msoPicture)
			{
				FillFormat fill = shape.Fill;
				PictureEffects pictureEffects = fill.PictureEffects;
				bool flag = false;
				bool flag2 = false;
				// Scans the existing effects from last to first and stops early once both kinds
				// have been seen.
				for (int i = pictureEffects.Count; i > 0; i--)
				{
					PictureEffect pictureEffect = pictureEffects[i];
					if (pictureEffect.Type == MsoPictureEffectType.msoEffectSharpenSoften)
					{
						flag = true;
					}
					else if (pictureEffect.Type == MsoPictureEffectType.msoEffectBrightnessContrast)
					{
						flag2 = true;
					}
					if (flag2 & flag)
					{
						break;
					}
					int num = Marshal.ReleaseComObject(pictureEffect);
				}
				if (!flag2)
				{
					PictureEffect pictureEffect2 = null;
					Microsoft.Office.Core.EffectParameters effectParameters = null;
					EffectParameter effectParameter = null;
					try
					{
						// Position -1 appends the new effect after the existing ones. A failed
						// insert or parameter write is swallowed, so the other effect is still
						// tried.
						pictureEffect2 = pictureEffects.Insert(MsoPictureEffectType.msoEffectBrightnessContrast, -1);
						effectParameters = pictureEffect2.EffectParameters;
						effectParameter = effectParameters[1];
						effectParameter.Value = 0.005;
					}
					catch
					{
					}
					finally
					{
						if (effectParameter != null)
						{
							int num2 = Marshal.ReleaseComObject(effectParameter);
						}
						if (effectParameters != null)
						{
							int num3 = Marshal.ReleaseComObject(effectParameters);
						}
						if (pictureEffect2 != null)
						{
							int num4 = Marshal.ReleaseComObject(pictureEffect2);
						}
					}
				}
				if (!flag)
				{
					PictureEffect pictureEffect3 = null;
					Microsoft.Office.Core.EffectParameters effectParameters2 = null;
					EffectParameter effectParameter2 = null;
					try
					{
						pictureEffect3 = pictureEffects.Insert(MsoPictureEffectType.msoEffectSharpenSoften, -1);
						effectParameters2 = pictureEffect3.EffectParameters;
						effectParameter2 = effectParameters2[1];
						effectParameter2.Value = 0.2;
					}
					catch
					{
					}
					finally
					{
						if (effectParameter2 != null)
						{
							int num5 = Marshal.ReleaseComObject(effectParameter2);
						}
						if (effectParameters2 != null)
						{
							Marshal.ReleaseComObject(effectParameters2);
						}
						if (pictureEffect3 != null)
						{
							int num6 = Marshal.ReleaseComObject(pictureEffect3);
						}
					}
				}
				Marshal.ReleaseComObject(pictureEffects);
				int num7 = Marshal.ReleaseComObject(fill);
			}
			if (shape != null)
			{
				int num8 = Marshal.ReleaseComObject(shape);
			}
			Marshal.ReleaseComObject(shapes);
			int num9 = Marshal.ReleaseComObject(slide);
		}
		/// <summary>
		/// Exports every slide by passing 1 to Slides.Count as the range.
		/// </summary>
		internal static void ExportAllSlidesToPdf(PPT.Presentation presentation, string pdfFileName)
		{
			Slides slides = presentation.Slides;
			PowerPointHandler.ExportSlideRangeToPdf(presentation, pdfFileName, 1, slides.Count);
			Marshal.ReleaseComObject(slides);
		}
		/// <summary>
		/// Limits the PDF to slides fromSlide through toSlide. Print ranges use displayed slide
		/// numbers, so the offset FirstSlideNumber - 1 is added. For example, if numbering starts
		/// at 5, slides 1 to 3 become range 5 to 7.
		/// </summary>
		internal static void ExportSlideRangeToPdf(PPT.Presentation presentation, string pdfFileName, int fromSlide, int toSlide)
		{
			int num = presentation.PageSetup.FirstSlideNumber - 1;
			// ClearAll must come first. The export passes Ranges[1], which is the range added next
			// only when no earlier range remains.
			presentation.PrintOptions.Ranges.ClearAll();
			presentation.PrintOptions.Ranges.Add(fromSlide + num, toSlide + num);
			((_Presentation)presentation).ExportAsFixedFormat(
				pdfFileName,
				PpFixedFormatType.ppFixedFormatTypePDF,
				PpFixedFormatIntent.ppFixedFormatIntentScreen,
				MsoTriState.msoFalse,
				PpPrintHandoutOrder.ppPrintHandoutVerticalFirst,
				PpPrintOutputType.ppPrintOutputSlides,
				MsoTriState.msoTrue,
				presentation.PrintOptions.Ranges[1],
				PpPrintRangeType.ppPrintSlideRange,
				string.Empty,
				false,
				true,
				true,
				false,
				true,
				System.Type.Missing
			);
		}
		/// <summary>
		/// Imitates small caps in real text. In every run with Smallcaps on, each stretch of
		/// lowercase letters is switched to uppercase, Smallcaps is turned off for it, and its size
		/// is set to 80 percent (for example, 20 pt becomes 16 pt). The method needs a text frame
		/// that has text, and PowerPoint 12 or later.
		/// </summary>
		internal static void ConvertSmallCapsToUpper(Shape shape0)
		{
			if (PowerPointHandler.PowerPointVersion < 12f)
			{
				return;
			}
			if (shape0.HasTextFrame == MsoTriState.msoFalse)
			{
				return;
			}
			Microsoft.Office.Interop.PowerPoint.TextFrame2 textFrame = shape0.TextFrame2;
			if (textFrame.HasText == MsoTriState.msoFalse)
			{
				int num = Marshal.ReleaseComObject(textFrame);
				return;
			}
			TextRange2 textRange = textFrame.TextRange;
			TextRange2 textRange2 = textRange.get_Runs(-1, -1);
			bool flag;
			// Changing the formatting of part of a run splits it, so after any change the scan
			// starts again from the first run. The loop ends because changed stretches no longer
			// have Smallcaps set.
			do
			{
				flag = false;
				for (int i = 1; i <= textRange2.Count; i++)
				{
					TextRange2 textRange3 = textRange2.Item(i);
					Font2 font = textRange3.Font;
					if (font.Smallcaps == MsoTriState.msoTrue)
					{
						List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
						char[] array = textRange3.Text.ToCharArray();
						// Collects 1-based (start, length) pairs of lowercase stretches. In "Hello
						// wOrld" the pairs are (2,4) "ello", (7,1) "w" and (9,3) "rld". The outer
						// j++ skips the character that ended a stretch, and that character is
						// never lowercase.
						for (int j = 0; j < array.Length; j++)
						{
							if (char.IsLower(array[j]))
							{
								int num2 = j + 1;
								while (j < array.Length)
								{
									if (!char.IsLower(array[j]))
									{
										break;
									}
									j++;
								}
								int value = j - num2 + 1;
								list.Add(new KeyValuePair<int, int>(num2, value));
							}
						}
						using (List<KeyValuePair<int, int>>.Enumerator enumerator = list.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								KeyValuePair<int, int> current = enumerator.Current;
								TextRange2 textRange4 = textRange3.get_Characters(current.Key, current.Value);
								Font2 font2 = textRange4.Font;
								font2.Smallcaps = MsoTriState.msoFalse;
								textRange4.ChangeCase(MsoTextChangeCase.msoCaseUpper);
								// The size is read after the case change and scaled by 80/100 on
								// the same characters.
								font2.Size = font2.Size * 80f / 100f;
								int num3 = Marshal.ReleaseComObject(font2);
								int num4 = Marshal.ReleaseComObject(textRange4);
							}
						}
						if (list.Count > 0)
						{
							flag = true;
							break;
						}
					}
					int num5 = Marshal.ReleaseComObject(textRange3);
					int num6 = Marshal.ReleaseComObject(font);
				}
			}
			while (flag);
			int num7 = Marshal.ReleaseComObject(textRange2);
			int num8 = Marshal.ReleaseComObject(textRange);
			int num9 = Marshal.ReleaseComObject(textFrame);
		}
		/// <summary>
		/// Rewrites small-caps and all-caps text as literal uppercase, line by line. Small-caps
		/// lowercase stretches become uppercase at 80 percent size. All-caps runs have the flag
		/// cleared and their text replaced with its uppercase form. The method needs PowerPoint 12
		/// or later and a text frame with text.
		/// </summary>
		internal static void NormalizeCapsToUpper(Shape shape0)
		{
			if (PowerPointHandler.PowerPointVersion < 12f)
			{
				return;
			}
			if (shape0.HasTextFrame == MsoTriState.msoFalse)
			{
				return;
			}
			Microsoft.Office.Interop.PowerPoint.TextFrame2 textFrame = shape0.TextFrame2;
			if (textFrame.HasText == MsoTriState.msoFalse)
			{
				int num = Marshal.ReleaseComObject(textFrame);
				return;
			}
			TextRange2 textRange = textFrame.TextRange;
			TextRange2 textRange2 = textRange.get_Runs(-1, -1);
			Font2 font = textRange2.Font;
			// The whole-range font reports mixed values as neither true nor false. The early
			// return therefore happens only when no part of the text uses small caps or all caps.
			if (font.Smallcaps == MsoTriState.msoFalse && font.Allcaps == MsoTriState.msoFalse)
			{
				int num2 = Marshal.ReleaseComObject(font);
				int num3 = Marshal.ReleaseComObject(textRange2);
				int num4 = Marshal.ReleaseComObject(textFrame);
				return;
			}
			int num5 = Marshal.ReleaseComObject(font);
			int num6 = Marshal.ReleaseComObject(textRange2);
			TextRange2 textRange3 = textRange.get_Lines(-1, -1);
			int j = 1;
			while (j <= textRange3.Count)
			{
				// Each line is fetched again by index and its runs are re-read. Run edits can
				// change how the text is split.
				TextRange2 textRange4 = textRange.get_Lines(j, 1);
				TextRange2 textRange5 = textRange4.get_Runs(-1, -1);
				bool flag;
				do
				{
					flag = false;
					int k = 1;
					while (k <= textRange5.Count)
					{
						TextRange2 textRange6 = textRange5.Item(k);
						Font2 font2 = textRange6.Font;
						if (font2.Smallcaps == MsoTriState.msoTrue)
						{
							List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
							char[] array = textRange6.Text.ToCharArray();
							for (int l = 0; l < array.Length; l++)
							{
								if (char.IsLower(array[l]))
								{
									int num7 = l + 1;
									while (l < array.Length)
									{
										if (!char.IsLower(array[l]))
										{
											break;
										}
										l++;
									}
									int value = l - num7 + 1;
									list.Add(new KeyValuePair<int, int>(num7, value));
								}
							}
							bool flag2 = false;
							using (List<KeyValuePair<int, int>>.Enumerator enumerator = list.GetEnumerator())
							{
								while (enumerator.MoveNext())
								{
									KeyValuePair<int, int> current = enumerator.Current;
									TextRange2 textRange7 = textRange6.get_Characters(current.Key, current.Value);
									Font2 font3 = textRange7.Font;
									font3.Smallcaps = MsoTriState.msoFalse;
									// The text is written back, and the size reduced, only when
									// uppercasing actually changes it. Stretches already in
									// uppercase are therefore left at their size and do not cause
									// another pass.
									string text = textRange7.Text.ToUpper();
									if (text != textRange7.Text)
									{
										textRange7.Text = text;
										font3.Size = font3.Size * 80f / 100f;
										flag2 = true;
									}
									int num8 = Marshal.ReleaseComObject(font3);
									int num9 = Marshal.ReleaseComObject(textRange7);
								}
							}
							if (flag2)
							{
								flag = true;
							}
						}
						if (font2.Allcaps == MsoTriState.msoTrue)
						{
							font2.Allcaps = MsoTriState.msoFalse;
							// Trailing CR and LF are trimmed before writing, so a paragraph break
							// at the end of the run is not rewritten. For example, "abc\r" becomes
							// "ABC", which is 3 characters.
							string text2 = textRange6.Text.ToUpper();
							if (text2 != textRange6.Text)
							{
								char[] trimChars = new char[]
								{
									'\r',
									'\n'
								};
								text2 = text2.TrimEnd(trimChars);
								if (!string.IsNullOrEmpty(text2))
								{
									textRange6.get_Characters(-1, text2.Length).Text = text2;
									flag = true;
								}
							}
						}
						int num10 = Marshal.ReleaseComObject(textRange6);
						int num11 = Marshal.ReleaseComObject(font2);
						// Any change ends the run scan for this line. The do-while then restarts
						// it from the first run, because the run split has changed.
						if (flag)
						{
							break;
						}
						k++;
					}
				}
				while (flag);
				int num12 = Marshal.ReleaseComObject(textRange4);
				int num13 = Marshal.ReleaseComObject(textRange5);
				j++;
			}
			int num14 = Marshal.ReleaseComObject(textRange3);
			int num15 = Marshal.ReleaseComObject(textRange);
			int num16 = Marshal.ReleaseComObject(textFrame);
		}
		/// <summary>
		/// Reports whether the sub-range that the TextRange2 indexer returns for paragraphIndex,
		/// with length 1, has right-to-left text direction. It returns false when the shape has no
		/// text frame or the frame has no text.
		/// </summary>
		internal static bool IsRightToLeftAt(Shape shape0, int paragraphIndex)
		{
			bool result = false;
			if (shape0.HasTextFrame != MsoTriState.msoFalse)
			{
				Microsoft.Office.Interop.PowerPoint.TextFrame2 textFrame = shape0.TextFrame2;
				if (textFrame.HasText == MsoTriState.msoFalse)
				{
					Marshal.ReleaseComObject(textFrame);
				}
				else
				{
					TextRange2 textRange = textFrame.TextRange;
					TextRange2 textRange2 = textRange[paragraphIndex, 1];
					ParagraphFormat2 paragraphFormat = textRange2.ParagraphFormat;
					result = (paragraphFormat.TextDirection == MsoTextDirection.msoTextDirectionRightToLeft);
					Marshal.ReleaseComObject(paragraphFormat);
					Marshal.ReleaseComObject(textRange2);
					int num = Marshal.ReleaseComObject(textRange);
					Marshal.ReleaseComObject(textFrame);
				}
			}
			return result;
		}
		/// <summary>
		/// Returns the shape's Rotation in degrees and sets it to 0 when it is not already 0. The
		/// caller can put the returned value back after working on the unrotated shape.
		/// </summary>
		internal static float GetShapeRotationAndReset(PPT.Presentation presentation, int slideIndex, int shapeIndex)
		{
			Slide slide = presentation.Slides[slideIndex];
			Shapes shapes = slide.Shapes;
			Shape shape = null;
			shape = shapes[shapeIndex];
			float rotation = shape.Rotation;
			if (rotation != 0f)
			{
				shape.Rotation = 0f;
			}
			Marshal.ReleaseComObject(slide);
			Marshal.ReleaseComObject(shapes);
			int num = Marshal.ReleaseComObject(shape);
			return rotation;
		}
		/// <summary>
		/// For picture shapes only, hides the shadow, turns off 3-D and sets the glow radius to 0.
		/// The reflection is removed only when the version is above 12.
		/// </summary>
		internal static void ResetPictureEffects(PPT.Presentation presentation, int slideIndex, int shapeIndex)
		{
			Shapes shapes = presentation.Slides[slideIndex].Shapes;
			Shape shape = null;
			shape = shapes[shapeIndex];
			if (shape.Type == MsoShapeType.msoPicture)
			{
				ShadowFormat shadow = shape.Shadow;
				shadow.Visible = MsoTriState.msoFalse;
				shadow.Blur = 0f;
				shadow.Size = 0f;
				int num = Marshal.ReleaseComObject(shadow);
				ThreeDFormat threeD = shape.ThreeD;
				threeD.Visible = MsoTriState.msoFalse;
				int num2 = Marshal.ReleaseComObject(threeD);
				GlowFormat glow = shape.Glow;
				glow.Radius = 0f;
				int num3 = Marshal.ReleaseComObject(glow);
				if (PowerPointHandler.PowerPointVersion > 12f)
				{
					Microsoft.Office.Core.ReflectionFormat reflection = shape.Reflection;
					reflection.Type = MsoReflectionType.msoReflectionTypeNone;
					int num4 = Marshal.ReleaseComObject(reflection);
				}
			}
		}
		/// <summary>
		/// Moves every shape on the slide horizontally by increment points, where a negative value
		/// moves them left. Range(Missing) selects all shapes, and the move is skipped when the
		/// slide has no shapes.
		/// </summary>
		internal static void IncrementShapeLeft(Slide slide, float increment)
		{
			Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
			ShapeRange shapeRange = shapes.Range(System.Type.Missing);
			if (shapeRange.Count > 0)
			{
				shapeRange.IncrementLeft(increment);
			}
			int num = Marshal.ReleaseComObject(shapeRange);
			int num2 = Marshal.ReleaseComObject(shapes);
		}
		/// <summary>
		/// Returns the slide background fill's ForeColor.RGB as PowerPoint stores it, with red in
		/// the low byte.
		/// </summary>
		internal static int GetSlideBackgroundColor(PPT.Presentation presentation, short slideIndex)
		{
			int result = 0;
			Slides slides = presentation.Slides;
			Slide slide = slides[slideIndex];
			ShapeRange background = slide.Background;
			FillFormat fill = background.Fill;
			ColorFormat foreColor = fill.ForeColor;
			result = foreColor.RGB;
			int num = Marshal.ReleaseComObject(foreColor);
			int num2 = Marshal.ReleaseComObject(fill);
			int num3 = Marshal.ReleaseComObject(background);
			int num4 = Marshal.ReleaseComObject(slide);
			int num5 = Marshal.ReleaseComObject(slides);
			return result;
		}
		/// <summary>
		/// True when the shape's mouse-click action has a hyperlink with a non-empty Address or
		/// SubAddress. The non-short-circuit | evaluates both properties. Any COM error gives
		/// false.
		/// </summary>
		internal static bool HasMouseClickLink(Shape shape)
		{
			bool result = false;
			try
			{
				ActionSettings actionSettings = shape.ActionSettings;
				if (actionSettings.Count > 0)
				{
					ActionSetting actionSetting = actionSettings[Microsoft.Office.Interop.PowerPoint.PpMouseActivation.ppMouseClick];
					Hyperlink hyperlink = actionSetting.Hyperlink;
					if (!string.IsNullOrEmpty(hyperlink.Address) | !string.IsNullOrEmpty(hyperlink.SubAddress))
					{
						result = true;
					}
					Marshal.ReleaseComObject(hyperlink);
					Marshal.ReleaseComObject(actionSetting);
				}
				int num = Marshal.ReleaseComObject(actionSettings);
			}
			catch
			{
			}
			return result;
		}
		/// <summary>
		/// With a non-zero scaleRatio, divides the width by it to undo an earlier scaling. With
		/// zero, shrinks a shape that is a 3-D model wider than twice the slide, or any shape
		/// taller than twice the slide height. The returned ratio can be passed back later to
		/// restore the size. A return of 0 means nothing changed.
		/// </summary>
		internal static float ScaleShapeToSlide(PPT.Presentation presentation, short slideIndex, short shapeIndex, float scaleRatio = 0f)
		{
			Slide slide = presentation.Slides[slideIndex];
			Shapes shapes = slide.Shapes;
			Shape shape = null;
			shape = shapes[shapeIndex];
			Microsoft.Office.Interop.PowerPoint.PageSetup pageSetup = presentation.PageSetup;
			SizeF sizeF = new SizeF(pageSetup.SlideWidth, pageSetup.SlideHeight);
			RectangleF rectangleF = new RectangleF(shape.Left, shape.Top, shape.Width, shape.Height);
			if (scaleRatio != 0f)
			{
				// Locking the aspect ratio makes Height follow the Width change. Left and Top are
				// restored afterwards so the top-left corner stays where it was.
				shape.LockAspectRatio = MsoTriState.msoTrue;
				shape.Width /= scaleRatio;
				shape.Left = rectangleF.Left;
				shape.Top = rectangleF.Top;
			}
			else if ((shape.Type == MsoShapeType.mso3DModel && rectangleF.Width > sizeF.Width * 2f) || rectangleF.Height > sizeF.Height * 2f)
			{
				// The ratio brings the width down to twice the slide width. For example, with a
				// 960 pt slide and a 2400 pt shape, 960/2400*2 = 0.8 gives 1920 pt. Passing 0.8
				// back later gives 1920/0.8 = 2400.
				scaleRatio = sizeF.Width / rectangleF.Width * 2f;
				shape.LockAspectRatio = MsoTriState.msoTrue;
				shape.Width *= scaleRatio;
				shape.Left = rectangleF.Left;
				shape.Top = rectangleF.Top;
			}
			Marshal.ReleaseComObject(shape);
			Marshal.ReleaseComObject(shapes);
			Marshal.ReleaseComObject(slide);
			Marshal.ReleaseComObject(pageSetup);
			return scaleRatio;
		}
		/// <summary>
		/// Renders one slide shape to imagePath through SlideExporter and returns the shape's
		/// bounds. Text shapes with clearText, and shapes 2 pt or less in either size, are exported
		/// from a duplicate that is changed and then deleted, so the original shape is never
		/// altered.
		/// </summary>
		internal static void ExportShapeImage(PPT.Presentation presentation, short slideIndex, short shapeIndex, string imagePath, out RectangleF bounds, bool clearText = false, float scale = 1f)
		{
			Slide slide = presentation.Slides[slideIndex];
			Shapes shapes = slide.Shapes;
			Shape shape = null;
			shape = shapes[shapeIndex];
			Microsoft.Office.Interop.PowerPoint.PageSetup pageSetup = presentation.PageSetup;
			SizeF sizeF = new SizeF(pageSetup.SlideWidth, pageSetup.SlideHeight);
			bool flag = false;
			if (clearText && shape.HasTextFrame == MsoTriState.msoTrue)
			{
				// Copying Left, Top, Width and Height places the duplicate exactly over the
				// original. Autosize is turned off before the text is deleted, so the empty box
				// keeps the original size.
				Shape shape2 = shape.Duplicate()[1];
				shape2.Left = shape.Left;
				shape2.Top = shape.Top;
				shape2.Width = shape.Width;
				shape2.Height = shape.Height;
				int num = Marshal.ReleaseComObject(shape);
				shape = shape2;
				Microsoft.Office.Interop.PowerPoint.TextFrame textFrame = shape.TextFrame;
				if (textFrame.HasText == MsoTriState.msoTrue)
				{
					textFrame.AutoSize = PpAutoSize.ppAutoSizeNone;
					textFrame.DeleteText();
				}
				flag = true;
			}
			else if (shape.Width <= 2f || shape.Height <= 2f)
			{
				Shape shape3 = shape.Duplicate()[1];
				shape3.Left = shape.Left;
				shape3.Top = shape.Top;
				shape3.Width = shape.Width;
				shape3.Height = shape.Height;
				int num2 = Marshal.ReleaseComObject(shape);
				shape = shape3;
				// A glow of radius 10 that is almost fully transparent gives a very thin shape a
				// drawn area around its outline.
				shape.Glow.Radius = 10f;
				shape.Glow.Transparency = 0.99f;
				flag = true;
			}
			SlideExporter.ExportShapeImage(shapes, shape, imagePath, sizeF, 1f, out bounds);
			// When scale is above 1, the same file is exported again as PNG at the slide size
			// times scale. For example, 960 by 540 at scale 2 gives 1920 by 1080. bounds still
			// comes from the first export.
			if (scale > 1.0)
			{
				shape.Export(imagePath, PpShapeFormat.ppShapeFormatPNG, (int)(sizeF.Width * scale), (int)(sizeF.Height * scale), PpExportMode.ppScaleXY);
			}
			if (flag)
			{
				shape.Delete();
			}
			Marshal.ReleaseComObject(shape);
			Marshal.ReleaseComObject(shapes);
			Marshal.ReleaseComObject(slide);
			Marshal.ReleaseComObject(pageSetup);
		}
		/// <summary>
		/// Exports the shape at the slide's size, in a format chosen from the file extension. The
		/// extension is lower-cased before matching, and unknown extensions give PNG. Export errors
		/// are swallowed.
		/// </summary>
		internal static void ExportShapeToFile(PPT.Presentation presentation, short slideIndex, short shapeIndex, string imagePath)
		{
			Slide slide = presentation.Slides[slideIndex];
			Shapes shapes = slide.Shapes;
			Shape shape = null;
			shape = shapes[shapeIndex];
			Microsoft.Office.Interop.PowerPoint.PageSetup pageSetup = presentation.PageSetup;
			SizeF sizeF = new SizeF(pageSetup.SlideWidth, pageSetup.SlideHeight);
			PpShapeFormat ppShapeFormat = PpShapeFormat.ppShapeFormatPNG;
			switch (Path.GetExtension(imagePath).ToLower())
			{

			case ".jpg":
				ppShapeFormat = PpShapeFormat.ppShapeFormatJPG;
				break;
			case ".bmp":
				ppShapeFormat = PpShapeFormat.ppShapeFormatBMP;
				break;
			case ".wmf":
				ppShapeFormat = PpShapeFormat.ppShapeFormatEMF;
				break;
			default:
				ppShapeFormat = PpShapeFormat.ppShapeFormatPNG;
				break;
			}

			try
			{
				shape.Export(imagePath, ppShapeFormat, (int)sizeF.Width, (int)sizeF.Height, PpExportMode.ppScaleXY);
			}
			catch (Exception)
			{
			}

			int num = Marshal.ReleaseComObject(shape);
			int num2 = Marshal.ReleaseComObject(shapes);
			int num3 = Marshal.ReleaseComObject(slide);
			int num4 = Marshal.ReleaseComObject(pageSetup);
		}
		/// <summary>
		/// Removes line, shadow, glow and reflection from one shape. Each effect has its own try
		/// block, so a shape that rejects one effect still has the others removed. Lookup errors
		/// are swallowed by the outer try.
		/// </summary>
		internal static void ResetShapeStyle(PPT.Presentation presentation, int slideIndex, int shapeIndex)
		{
			try
			{
				Slide slide = presentation.Slides[slideIndex];
				Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
				Shape shape = shapes[shapeIndex];
				try
				{
					Microsoft.Office.Interop.PowerPoint.LineFormat line = shape.Line;
					line.Visible = MsoTriState.msoFalse;
					int num = Marshal.ReleaseComObject(line);
				}
				catch
				{
				}
				try
				{
					ShadowFormat shadow = shape.Shadow;
					shadow.Visible = MsoTriState.msoFalse;
					shadow.Blur = 0f;
					shadow.Size = 0f;
					int num2 = Marshal.ReleaseComObject(shadow);
				}
				catch
				{
				}
				try
				{
					GlowFormat glow = shape.Glow;
					glow.Radius = 30f;
					glow.Radius = 0f;
					int num3 = Marshal.ReleaseComObject(glow);
				}
				catch
				{
				}
				try
				{
					ReflectionFormat reflection = shape.Reflection;
					reflection.Type = MsoReflectionType.msoReflectionTypeNone;
					int num4 = Marshal.ReleaseComObject(reflection);
				}
				catch
				{
				}
				int num5 = Marshal.ReleaseComObject(slide);
				int num6 = Marshal.ReleaseComObject(shapes);
				int num7 = Marshal.ReleaseComObject(shape);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Fills a MediaSettings with mute state, start and end points, length and volume, but only
		/// for movie shapes. Other shapes, and any error, give an object with default values.
		/// </summary>
		internal static PowerPointHandler.MediaSettings GetMediaSettings(PPT.Presentation presentation, int slideIndex, int shapeIndex)
		{
			PowerPointHandler.MediaSettings result = new PowerPointHandler.MediaSettings();
			try
			{
				Slide slide = presentation.Slides[slideIndex];
				Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
				Shape shape = shapes[shapeIndex];
				if (shape.MediaType == PpMediaType.ppMediaTypeMovie)
				{
					MediaFormat mediaFormat = shape.MediaFormat;
					result.Muted = mediaFormat.Muted;
					result.PlayFrom = mediaFormat.StartPoint;
					result.PlayTo = mediaFormat.EndPoint;
					result.Duration = mediaFormat.Length;
					result.Volume = mediaFormat.Volume;
					int num = Marshal.ReleaseComObject(mediaFormat);
				}
				int num2 = Marshal.ReleaseComObject(shape);
				Marshal.ReleaseComObject(shapes);
				Marshal.ReleaseComObject(slide);
			}
			catch
			{
			}
			return result;
		}
		/// <summary>
		/// Replaces the picture crop's PictureHeight and returns the previous value, so a later
		/// call can restore it. The shape's frame position and size are saved first and written
		/// back afterwards, which keeps the visible box in place. The method returns 0 when the
		/// shape has no picture crop.
		/// </summary>
		internal static float SetPictureCropHeight(PPT.Presentation presentation, short slideIndex, short shapeIndex, float pictureHeight)
		{
			float result = 0f;
			Slide slide = presentation.Slides[slideIndex];
			Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
			Shape shape = shapes[shapeIndex];
			try
			{
				float left = shape.Left;
				float top = shape.Top;
				float width = shape.Width;
				float height = shape.Height;
				result = shape.PictureFormat.Crop.PictureHeight;
				shape.PictureFormat.Crop.PictureHeight = pictureHeight;
				shape.Left = left;
				shape.Top = top;
				shape.Width = width;
				shape.Height = height;
			}
			catch
			{
			}
			int num = Marshal.ReleaseComObject(shape);
			int num2 = Marshal.ReleaseComObject(shapes);
			int num3 = Marshal.ReleaseComObject(slide);
			return result;
		}
		/// <summary>
		/// Creates a group from an aligned duplicate of the shape and a hidden 1 by 1 rectangle at
		/// its top-left corner. A group needs at least two shapes. The original shape is left as it
		/// is, and the returned group belongs to the caller.
		/// </summary>
		internal static Shape GroupWithDuplicate(PPT.Presentation presentation, short slideIndex, short shapeIndex)
		{
			Slide slide = presentation.Slides[slideIndex];
			Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
			Shape shape = shapes[shapeIndex];
			ShapeRange shapeRange = shape.Duplicate();
			Shape shape2 = shapeRange[1];
			shape2.Left = shape.Left;
			shape2.Top = shape.Top;
			shape2.Width = shape.Width;
			shape2.Height = shape.Height;
			Shape shape3 = shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, shape2.Left, shape2.Top, 1f, 1f);
			shape3.Visible = MsoTriState.msoFalse;
			int num = shapes.Count;
			int num2 = 0;
			int num3 = 0;
			int id = shape2.Id;
			int id2 = shape3.Id;
			// The new shapes are at the end of the collection, so the scan runs backwards by Id
			// and stops once both indexes are found.
			while (num > 0 && (num2 == 0 || num3 == 0))
			{
				int id3 = shapes[num].Id;
				if (id3 == id)
				{
					num2 = num;
				}
				else if (id3 == id2)
				{
					num3 = num;
				}
				num--;
			}
			// Range takes the two current 1-based indexes as an object array.
			object[] index = new object[]
			{
				num3,
				num2
			};
			ShapeRange shapeRange2 = shapes.Range(index);
			Shape result = shapeRange2.Group();
			int num4 = Marshal.ReleaseComObject(shapeRange2);
			int num5 = Marshal.ReleaseComObject(shape3);
			int num6 = Marshal.ReleaseComObject(shape2);
			Marshal.ReleaseComObject(shapeRange);
			int num7 = Marshal.ReleaseComObject(shapes);
			int num8 = Marshal.ReleaseComObject(slide);
			return result;
		}
		/// <summary>
		/// Exports a shape the caller already holds, using the slide size of slideIndex. The shape
		/// wrapper stays owned by the caller and is not released here.
		/// </summary>
		internal static void ExportShapeImage(PPT.Presentation presentation, short slideIndex, Shape shape, string imagePath, out RectangleF bounds)
		{
			Slide slide = presentation.Slides[slideIndex];
			Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
			Microsoft.Office.Interop.PowerPoint.PageSetup pageSetup = presentation.PageSetup;
			SizeF sizeF = new SizeF(pageSetup.SlideWidth, pageSetup.SlideHeight);
			SlideExporter.ExportShapeImage(shapes, shape, imagePath, sizeF, 1f, out bounds);
			int num = Marshal.ReleaseComObject(shapes);
			int num2 = Marshal.ReleaseComObject(slide);
			Marshal.ReleaseComObject(pageSetup);
		}
		/// <summary>
		/// Exports a black silhouette of the shape. The method works on a duplicate: it removes the
		/// effects unless keepEffects is set, fills the duplicate solid black, exports it, and then
		/// blackens every pixel of the image while keeping its alpha. It returns false with empty
		/// bounds on failure. The duplicate is deleted on both paths.
		/// </summary>
		internal static bool ExportDuplicateShape(PPT.Presentation presentation, short slideIndex, short shapeIndex, string imagePath, out RectangleF bounds, bool keepEffects = false)
		{
			bool result = true;
			Slide slide = presentation.Slides[slideIndex];
			Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
			Shape shape = null;
			shape = shapes[shapeIndex];
			Microsoft.Office.Interop.PowerPoint.PageSetup pageSetup = presentation.PageSetup;
			SizeF sizeF = new SizeF(pageSetup.SlideWidth, pageSetup.SlideHeight);
			Shape shape2 = shape.Duplicate()[1];
			try
			{
				shape2.Left = shape.Left;
				shape2.Top = shape.Top;
				shape2.Width = shape.Width;
				shape2.Height = shape.Height;
				if (!keepEffects)
				{
					PowerPointHandler.RemoveShapeEffects(shape2, true, true, true, true);
				}
				try
				{
					try
					{
						// The picture crop height is set to 0 on the duplicate. Shapes without a
						// picture format throw here, and the error is ignored so the fill steps
						// still run.
						shape2.PictureFormat.Crop.PictureHeight = 0f;
					}
					catch
					{
					}
					shape2.Fill.Visible = MsoTriState.msoTrue;
					shape2.Fill.ForeColor.RGB = 0;
					shape2.Fill.Solid();
				}
				catch
				{
				}
				SlideExporter.ExportShapeImage(shapes, shape2, imagePath, sizeF, 1f, out bounds);
				PowerPointHandler.BlackenImage(imagePath);
			}
			catch
			{
				bounds = default(RectangleF);
				result = false;
			}
			shape2.Delete();
			int num = Marshal.ReleaseComObject(shape);
			Marshal.ReleaseComObject(shapes);
			Marshal.ReleaseComObject(slide);
			Marshal.ReleaseComObject(pageSetup);
			return result;
		}
		/// <summary>
		/// Rewrites the image at imagePath as a PNG in which every pixel is black with its original
		/// alpha. Any error leaves the file as it was.
		/// </summary>
		private static void BlackenImage(string imagePath)
		{
			try
			{
				Bitmap bitmap = null;
				// The source bitmap is disposed by the using block before Save. A Bitmap loaded
				// from a file keeps that file locked, and saving to the same path would fail while
				// the source is open.
				using (Bitmap bitmap2 = new Bitmap(imagePath))
				{
					bitmap = new Bitmap(bitmap2.Width, bitmap2.Height, bitmap2.PixelFormat);
					for (int i = 0; i < bitmap2.Width; i++)
					{
						for (int j = 0; j < bitmap2.Height; j++)
						{
							Color pixel = bitmap2.GetPixel(i, j);
							pixel = Color.FromArgb((int)pixel.A, 0, 0, 0);
							bitmap.SetPixel(i, j, pixel);
						}
					}
				}
				bitmap.Save(imagePath, ImageFormat.Png);
				bitmap.Dispose();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Removes the selected effects from one shape. Each effect is in its own try block, so a
		/// shape type that rejects one effect still has the others removed.
		/// </summary>
		private static void RemoveShapeEffects(Shape shape, bool removeLine, bool removeShadow, bool removeGlow, bool removeReflection)
		{
			if (removeLine)
			{
				try
				{
					Microsoft.Office.Interop.PowerPoint.LineFormat line = shape.Line;
					line.Visible = MsoTriState.msoFalse;
					int num = Marshal.ReleaseComObject(line);
				}
				catch
				{
				}
			}
			if (removeShadow)
			{
				try
				{
					ShadowFormat shadow = shape.Shadow;
					shadow.Visible = MsoTriState.msoFalse;
					shadow.Blur = 0f;
					shadow.Size = 0f;
					int num2 = Marshal.ReleaseComObject(shadow);
				}
				catch
				{
				}
			}
			if (removeGlow)
			{
				try
				{
					GlowFormat glow = shape.Glow;
					glow.Radius = 30f;
					glow.Radius = 0f;
					Marshal.ReleaseComObject(glow);
				}
				catch
				{
				}
			}
			if (removeReflection)
			{
				try
				{
					Microsoft.Office.Core.ReflectionFormat reflection = shape.Reflection;
					reflection.Type = MsoReflectionType.msoReflectionTypeNone;
					int num3 = Marshal.ReleaseComObject(reflection);
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Appends a design named designName and adds a custom layout at index 1 of its master.
		/// When clearShapes is true, the master's shapes and the new layout's shapes are deleted.
		/// The returned layout must be released by the caller.
		/// </summary>
		internal static CustomLayout AddDesignWithLayout(PPT.Presentation presentation, string designName, bool clearShapes)
		{
			Designs designs = presentation.Designs;
			Design design = designs.Add(designName, -1);
			Master slideMaster = design.SlideMaster;
			if (clearShapes)
			{
				Microsoft.Office.Interop.PowerPoint.Shapes shapes = slideMaster.Shapes;
				ShapeRange shapeRange = shapes.Range(System.Type.Missing);
				try
				{
					// Deleting an empty range can fail, so the error is ignored.
					shapeRange.Delete();
				}
				catch
				{
				}
				int num = Marshal.ReleaseComObject(shapeRange);
				int num2 = Marshal.ReleaseComObject(shapes);
			}
			CustomLayouts customLayouts = slideMaster.CustomLayouts;
			CustomLayout customLayout = customLayouts.Add(1);
			if (clearShapes)
			{
				Microsoft.Office.Interop.PowerPoint.Shapes shapes2 = customLayout.Shapes;
				ShapeRange shapeRange2 = shapes2.Range(System.Type.Missing);
				try
				{
					shapeRange2.Delete();
				}
				catch
				{
				}
				int num3 = Marshal.ReleaseComObject(shapeRange2);
				int num4 = Marshal.ReleaseComObject(shapes2);
			}
			int num5 = Marshal.ReleaseComObject(customLayouts);
			int num6 = Marshal.ReleaseComObject(slideMaster);
			int num7 = Marshal.ReleaseComObject(design);
			Marshal.ReleaseComObject(designs);
			return customLayout;
		}
		/// <summary>
		/// Returns the master's TimeLine of the design at designIndex. The intermediate wrappers
		/// are released, and the TimeLine belongs to the caller.
		/// </summary>
		internal static TimeLine GetDesignTimeLine(PPT.Presentation presentation, int designIndex)
		{
			Designs designs = presentation.Designs;
			Design design = designs[designIndex];
			Master slideMaster = design.SlideMaster;
			TimeLine timeLine = slideMaster.TimeLine;
			int num = Marshal.ReleaseComObject(slideMaster);
			int num2 = Marshal.ReleaseComObject(design);
			int num3 = Marshal.ReleaseComObject(designs);
			return timeLine;
		}
		/// <summary>
		/// Returns the TimeLine of one custom layout of one design. Only the returned wrapper is
		/// left for the caller to release.
		/// </summary>
		internal static TimeLine GetLayoutTimeLine(PPT.Presentation presentation, int designIndex, int layoutIndex)
		{
			Designs designs = presentation.Designs;
			Design design = designs[designIndex];
			Master slideMaster = design.SlideMaster;
			CustomLayouts customLayouts = slideMaster.CustomLayouts;
			CustomLayout customLayout = customLayouts[layoutIndex];
			TimeLine timeLine = customLayout.TimeLine;
			int num = Marshal.ReleaseComObject(customLayout);
			int num2 = Marshal.ReleaseComObject(customLayouts);
			int num3 = Marshal.ReleaseComObject(slideMaster);
			int num4 = Marshal.ReleaseComObject(design);
			Marshal.ReleaseComObject(designs);
			return timeLine;
		}
		/// <summary>
		/// Returns the SlideID of the slide at the 1-based index, or 0 if the lookup fails.
		/// </summary>
		internal static int GetSlideId(PPT.Presentation presentation, short slideIndex)
		{
			int result = 0;
			try
			{
				Slides slides = presentation.Slides;
				Slide slide = slides[(int)slideIndex];
				result = slide.SlideID;
				int num = Marshal.ReleaseComObject(slide);
				int num2 = Marshal.ReleaseComObject(slides);
			}
			catch
			{
			}
			return result;
		}
		internal static void GetShapeFlips(PPT.Presentation presentation, short slideIndex, short shapeIndex, out bool horizontalFlip, out bool verticalFlip)
		{
			// Both out values are set before the try, because they must be assigned even when a
			// COM call throws.
			verticalFlip = (horizontalFlip = false);
			try
			{
				Slides slides = presentation.Slides;
				Microsoft.Office.Interop.PowerPoint.Shapes shapes = slides[(int)slideIndex].Shapes;
				Shape shape = shapes[shapeIndex];
				verticalFlip = (shape.VerticalFlip == MsoTriState.msoTrue);
				horizontalFlip = (shape.HorizontalFlip == MsoTriState.msoTrue);
				int num = Marshal.ReleaseComObject(shape);
				int num2 = Marshal.ReleaseComObject(shapes);
				int num3 = Marshal.ReleaseComObject(slides);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Returns the 1-based position of the slide with this SlideID, or -1 if no slide has it.
		/// The scan is linear over all slides.
		/// </summary>
		public static int GetSlideIndexFromSlideId(PPT.Presentation presentation, int slideID)
		{
			Slides slides = presentation.Slides;
			int num = 1;
			while (num <= slides.Count)
			{
				Slide slide = slides[num];
				if (slideID == slide.SlideID)
				{
					int num2 = Marshal.ReleaseComObject(slide);
					return num;
				}
				int num3 = Marshal.ReleaseComObject(slide);
				num++;
			}
			return -1;
		}
		/// <summary>
		/// Maps a hyperlink sub-address to a slide index. When the first comma field equals
		/// StringTable entry 5004, the last field names a jump: First gives 1, Last gives the slide
		/// count, End Show gives -2, Previous Slide gives -3, and anything else gives -1. Otherwise
		/// the first field is read as a SlideID. For example, "256,3,Title" gives the index of
		/// slide 256.
		/// </summary>
		public static int GetSlideIndexFromSubAddress(string address, PPT.Presentation presentation)
		{
			if (string.IsNullOrEmpty(address))
			{
				return -1;
			}
			string[] array = address.Split(new char[]
			{
				','
			});
			if (array.Length == 0)
			{
				return -1;
			}
			if (array[0] == StringTable.ReadEncodedString(5004))
			{
				switch (array[array.Length - 1])
				{

				case "First":
				{
					return 1;
				}
				case "Last":
				{
					return presentation.Slides.Count;
				}
				case "End Show":
					return -2;
				case "Previous Slide":
					return -3;
				}

			}
			else
			{
				try
				{
					// int.Parse failures on text that is not a number are caught, and the method
					// returns -1.
					int slideID = int.Parse(array[0]);
					return PowerPointHandler.GetSlideIndexFromSlideId(presentation, slideID);
				}
				catch
				{
				}
			}
			return -1;
		}
		/// <summary>
		/// Renders a shape from a design master or layout rather than a slide. The shapes come from
		/// SlideExporter.GetTargetShapes for those indexes. The clearText and thin-shape duplicates
		/// work as in the slide overload. doubleResolution exports the image again at twice the
		/// slide size.
		/// </summary>
		internal static void ExportShapeImage(PPT.Presentation presentation, short designIndex, short layoutIndex, short shapeIndex, string imagePath, out RectangleF bounds, bool clearText, bool doubleResolution)
		{
			Microsoft.Office.Interop.PowerPoint.Shapes shapes = SlideExporter.GetTargetShapes(presentation, designIndex, layoutIndex);
			Shape shape = shapes[shapeIndex];
			Microsoft.Office.Interop.PowerPoint.PageSetup pageSetup = presentation.PageSetup;
			SizeF sizeF = new SizeF(pageSetup.SlideWidth, pageSetup.SlideHeight);
			bool flag = false;
			if (clearText && shape.HasTextFrame == MsoTriState.msoTrue)
			{
				Shape shape2 = shape.Duplicate()[1];
				shape2.Left = shape.Left;
				shape2.Top = shape.Top;
				shape2.Width = shape.Width;
				shape2.Height = shape.Height;
				int num = Marshal.ReleaseComObject(shape);
				shape = shape2;
				Microsoft.Office.Interop.PowerPoint.TextFrame textFrame = shape.TextFrame;
				if (textFrame.HasText == MsoTriState.msoTrue)
				{
					textFrame.AutoSize = PpAutoSize.ppAutoSizeNone;
					textFrame.DeleteText();
				}
				flag = true;
			}
			else if (shape.Width <= 2f || shape.Height <= 2f)
			{
				Shape shape3 = shape.Duplicate()[1];
				shape3.Left = shape.Left;
				shape3.Top = shape.Top;
				shape3.Width = shape.Width;
				shape3.Height = shape.Height;
				int num2 = Marshal.ReleaseComObject(shape);
				shape = shape3;
				shape.Glow.Radius = 10f;
				shape.Glow.Transparency = 0.99f;
				flag = true;
			}
			SlideExporter.ExportShapeImage(shapes, shape, imagePath, sizeF, 1f, out bounds);
			if (doubleResolution)
			{
				shape.Export(imagePath, PpShapeFormat.ppShapeFormatPNG, (int)(sizeF.Width * 2f), (int)(sizeF.Height * 2f), PpExportMode.ppScaleXY);
			}
			if (flag)
			{
				shape.Delete();
			}
			int num3 = Marshal.ReleaseComObject(shape);
			Marshal.ReleaseComObject(shapes);
			Marshal.ReleaseComObject(pageSetup);
		}
		// Tags a group with the size of the area its items cover (its picture's size).
		internal static void IdentifyGroupImageSize(PPT.Presentation presentation, short slideIndex, short shapeIndex)
		{
			Slide slide = presentation.Slides[slideIndex];
			Shapes shapes = slide.Shapes;
			Shape shape = shapes[shapeIndex];
			if (shape.Type == MsoShapeType.msoGroup)
			{
				RectangleF area = RectangleF.Empty;
				// The union starts empty, and the first item replaces it. For example, items
				// (0,0,10,10) and (20,5,10,10) give (0,0,30,15), which is tagged as "30,15". An
				// item with zero width or height counts as empty, so the next item replaces it
				// instead of being joined to it.
				foreach (Shape item in shape.GroupItems)
				{
					RectangleF itemArea = new RectangleF(item.Left, item.Top, item.Width, item.Height);
					area = area.IsEmpty ? itemArea : RectangleF.Union(area, itemArea);
				}
				// InvariantCulture keeps the decimal separator a period, so the comma between
				// width and height is the only comma.
				shape.Tags.Add("GROUP_IMAGE_SIZE", area.Width.ToString(CultureInfo.InvariantCulture) + "," + area.Height.ToString(CultureInfo.InvariantCulture));
			}
			Marshal.ReleaseComObject(shape);
			Marshal.ReleaseComObject(shapes);
			Marshal.ReleaseComObject(slide);
		}
		// Names a media shape after its exported clip ("_WAV_Clip").
		internal static void RenameClipName(PPT.Presentation presentation, short slideIndex, short shapeIndex)
		{
			Slide slide = presentation.Slides[slideIndex];
			Shapes shapes = slide.Shapes;
			Shape shape = shapes[shapeIndex];
			// The suffix is added only when it is missing, so repeated calls do not stack it.
			if (!shape.Name.EndsWith("_WAV_Clip"))
			{
				shape.Name += "_WAV_Clip";
			}
			Marshal.ReleaseComObject(shape);
			Marshal.ReleaseComObject(shapes);
			Marshal.ReleaseComObject(slide);
		}
		/// <summary>
		/// Passes 0 to the media's SetDisplayPicture. Any failure, including during the lookups, is
		/// swallowed.
		/// </summary>
		internal static void ResetMediaDisplayPicture(PPT.Presentation presentation, short slideIndex, short shapeIndex)
		{
			try
			{
				Slide slide = presentation.Slides[slideIndex];
				Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
				Shape shape = shapes[shapeIndex];
				shape.MediaFormat.SetDisplayPicture(0);
				int num = Marshal.ReleaseComObject(slide);
				Marshal.ReleaseComObject(shapes);
				Marshal.ReleaseComObject(shape);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Makes the fill 99 percent transparent. If the shape is shown in 3-D, it also sets depth
		/// and contour width to 0, so only the face is left.
		/// </summary>
		internal static void MakeShapeFillTransparent(PPT.Presentation presentation, short slideIndex, short shapeIndex)
		{
			Slide slide = presentation.Slides[slideIndex];
			Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
			Shape shape = null;
			shape = shapes[shapeIndex];
			shape.Fill.Transparency = 0.99f;
			ThreeDFormat threeD = shape.ThreeD;
			if (threeD.Visible == MsoTriState.msoTrue)
			{
				threeD.Depth = 0f;
				threeD.ContourWidth = 0f;
			}
			int num = Marshal.ReleaseComObject(threeD);
			if (shape != null)
			{
				int num2 = Marshal.ReleaseComObject(shape);
			}
			Marshal.ReleaseComObject(shapes);
			int num3 = Marshal.ReleaseComObject(slide);
		}
		/// <summary>
		/// Closes other open presentations that have the same FullName as presentation0 but are
		/// different objects, then saves presentation0. Each copy is marked as saved before Close.
		/// Errors during the scan are logged, and the save still happens.
		/// </summary>
		internal static void SaveAndCloseDuplicates(PPT.Presentation presentation0)
		{
			if (PowerPointHandler.logger.Logger.IsDebugEnabled)
			{
				PowerPointHandler.logger.Logger.Debug("| PowerPointHandler.SavePresentation() | presentation name: " + presentation0.FullName + " start");
			}
			Presentations presentations = presentation0.Application.Presentations;
			if (PowerPointHandler.logger.Logger.IsDebugEnabled)
			{
				PowerPointHandler.logger.Logger.Debug("| PowerPointHandler.SavePresentation() | presentations.Count: " + presentations.Count);
			}
			if (presentations.Count > 1)
			{
				try
				{
					if (PowerPointHandler.logger.Logger.IsDebugEnabled)
					{
						PowerPointHandler.logger.Logger.Debug(string.Format("| PowerPointHandler.SavePresentation() | presentations.Count: {0} | presentation name: {1}", presentations.Count, presentation0.FullName));
					}
					string fullName = presentation0.FullName;
					int i = 1;
					while (i <= presentations.Count)
					{
						Microsoft.Office.Interop.PowerPoint.Presentation presentation = presentations[i];
						if (PowerPointHandler.logger.Logger.IsDebugEnabled)
						{
							PowerPointHandler.logger.Logger.Debug(string.Format("| PowerPointHandler.SavePresentation() | index: {0} | name: {1}", i, presentation.FullName));
						}
						// Presentations are compared by reference. The object passed in is never
						// closed.
						if (presentation != presentation0)
						{
							if (presentation.FullName == fullName)
							{
								if (PowerPointHandler.logger.Logger.IsDebugEnabled)
								{
									PowerPointHandler.logger.Logger.Debug("| PowerPointHandler.SavePresentation() | this for loop is unneeded, because I aready found the new presentation! Closing the new presentation.");
								}
								presentation.Saved = MsoTriState.msoTrue;
								presentation.Close();
								System.Threading.Thread.Sleep(1000);
								// Closing removes the item, and the next presentation takes its
								// index. i is stepped back so the i++ below visits that index
								// again.
								i--;
							}
							int num = Marshal.ReleaseComObject(presentation);
						}
						i++;
					}
				}
				catch (System.Exception e)
				{
					if (PowerPointHandler.logger.Logger.IsDebugEnabled)
					{
						PowerPointHandler.logger.Logger.Debug("| PowerPointHandler.SavePresentation() | error: ", e);
					}
				}
				// presentation0 is marked as changed before Save on both branches.
				presentation0.Saved = MsoTriState.msoFalse;
				presentation0.Save();
				if (PowerPointHandler.logger.Logger.IsDebugEnabled)
				{
					PowerPointHandler.logger.Logger.Debug("| PowerPointHandler.SavePresentation() | presentation name: " + presentation0.FullName);
				}
			}
			else
			{
				presentation0.Saved = MsoTriState.msoFalse;
				presentation0.Save();
				if (PowerPointHandler.logger.Logger.IsDebugEnabled)
				{
					PowerPointHandler.logger.Logger.Debug("| PowerPointHandler.SavePresentation() | presentation name: " + presentation0.FullName);
				}
			}
			Marshal.ReleaseComObject(presentations);
		}
		/// <summary>
		/// Holds media playback values read by GetMediaSettings. Its setters are internal, so only
		/// code in this assembly fills it. Shapes that are not movies keep the default values.
		/// </summary>
		internal class MediaSettings
		{
			private bool muted;
			private int playFrom;
			private int playTo;
			private int duration;
			private float volume;
			public bool Muted
			{
				get
				{
					return this.muted;
				}
				internal set
				{
					this.muted = value;
				}
			}
			public int PlayFrom
			{
				get
				{
					return this.playFrom;
				}
				internal set
				{
					this.playFrom = value;
				}
			}
			public int PlayTo
			{
				get
				{
					return this.playTo;
				}
				internal set
				{
					this.playTo = value;
				}
			}
			public int Duration
			{
				get
				{
					return this.duration;
				}
				internal set
				{
					this.duration = value;
				}
			}
			public float Volume
			{
				get
				{
					return this.volume;
				}
				internal set
				{
					this.volume = value;
				}
			}
		}
	}
}
