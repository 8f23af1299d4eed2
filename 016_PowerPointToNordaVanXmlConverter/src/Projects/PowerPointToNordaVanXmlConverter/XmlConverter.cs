/*
 * Helpers for the converter. One reattaches shapes tagged "CommentFormat" as children of the shape
 * their tag names and makes the children's positions relative to that parent. Others read image
 * paths, autoplay values and positions back from the exported presentation.solvanex.xml. Others
 * turn slide notes into TextFrame paragraphs and stamp trial-mark images onto saved screenshots.
 * SetTrialMarkProps must run before ApplyTrialMark, because the mark's path and rectangle come
 * from the conversionState it replaces.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using ATL_PPTAutomation;
using ZendaVik.Log;
using ZendaVik.TelneRex;
using System.Threading;
using ZendaVik.Utils;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using AnimationConversion;

namespace ZendaVik.PowerPointToNordaVanXmlConverter {
	public partial class XmlConverter {

		/// <summary>
		/// Groups tagged shapes under the shape named by the first token of each tag and orders
		/// each group by the integer in the second token. For example, shapes tagged "A 2" and "A
		/// 1" become children of shape A, with the "A 1" shape first, and both are removed from the
		/// top-level list. Any exception ends the method silently, so a failure can leave the
		/// grouping partly done.
		/// </summary>
		private void NestGroupedShapes(Shapes shapes)
		{
			try
			{

				List<KeyValuePair<string, List<KeyValuePair<int, string>>>> commentGroups = new List<KeyValuePair<string, List<KeyValuePair<int, string>>>>();

				for (int i = shapes.Count - 1; i > -1; i--)
				{
					var shape = shapes[i];

					var formatValue = GetTagValue(shape, "CommentFormat");

					if (string.IsNullOrEmpty(formatValue))
					{
						continue;
					}

					// Split() with no arguments splits on whitespace. A tag holding a single token
					// makes columns[1] throw, and the outer catch then ends the whole method.
					var columns = formatValue.Split();

					var commentIndex = commentGroups.FindIndex(x => x.Key == columns[0]);

					// A shape whose second token is not an integer is skipped and stays at the top
					// level.
					if (!int.TryParse(columns[1], out var timing))
					{
						continue;
					}

					if (commentIndex == -1)
					{
						var list = new List<KeyValuePair<int, string>>();

						list.Add(new KeyValuePair<int, string>(timing, shapes[i].Id));

						commentGroups.Add(new KeyValuePair<string, List<KeyValuePair<int, string>>>(columns[0], list));
					}
					else
					{
						var commentGroup = commentGroups[commentIndex];

						commentGroup.Value.Add(new KeyValuePair<int, string>(timing, shapes[i].Id));
						continue;
					}
				}

				List<Shape> need_removes = new List<Shape>();

				for (int j = 0; j < commentGroups.Count; j++)
				{
					var commentGroup = commentGroups[j];

					// Subtracting the keys sorts by ascending timing, so timings 3, 1, 2 are
					// attached in the order 1, 2, 3.
					commentGroup.Value.Sort((a, b) => a.Key - b.Key);

					// The icon is looked up by the tag's string key. A group whose key finds no
					// shape is skipped, and its members stay at the top level.
					var icon = shapes[commentGroup.Key];

					if (icon != null)
					{
						if(icon.Shapes == null)
						{
							icon.Shapes = new Shapes();
						}

						for (int i = 0; i < commentGroup.Value.Count; i++)
						{
							var commentShape = shapes[commentGroup.Value[i].Value];

							if(commentShape != null)
							{
								icon.Shapes.Add(commentShape);
								// Removal is deferred to the next loop, so the string lookups
								// above still find every member while groups are being built.
								need_removes.Add(commentShape);
							}
						}
					}
					else
					{
						continue;
					}
				}

				foreach (Shape r in need_removes)
				{
					var removeTarget = r;

					shapes.RemoveAt(shapes.IndexOf(removeTarget));
				}

				for (int i = 0; i < shapes.Count; i++)
				{
					var shape = shapes[i];

					if (shape.Shapes != null)
					{
						// A zero-origin reference shape means each top-level shape's own image and
						// text offsets subtract zero and stay absolute. Only its descendants
						// become relative to it.
						Shape icon = new Shape()
						{
							Left = 0,
							Top = 0,
							Image = new ZendaVik.TelneRex.Image()
							{
								Left = 0,
								Top = 0
							}
						};

						ShiftShapeRelativeTo(shape, icon);
					}
				}
			} catch {
			}
		}

		/// <summary>
		/// Recurses into the children first, so each child is shifted against its parent's position
		/// before the parent itself is moved. For example, a parent image at (100,50) with a child
		/// at (130,70) leaves the child at (30,20). Image and TextFrame must be non-null on every
		/// shape visited.
		/// </summary>
		private void ShiftShapeRelativeTo(Shape target, Shape icon)
		{
			if (target.Shapes != null)
			{
				for (int i = 0; i < target.Shapes.Count; i++)
				{
					ShiftShapeRelativeTo(target.Shapes[i], target);
				}
			}

			target.Image.Left = target.Image.Left - icon.Image.Left;
			target.Image.Top = target.Image.Top - icon.Image.Top;

			foreach (var word in target.TextFrame.TextRange.Words)
			{
				foreach (var textField in word.TextFields)
				{
					textField.Left = textField.Left - icon.Image.Left;
					textField.Top = textField.Top - icon.Image.Top;
				}
			}
		}

		/// <summary>
		/// Returns the value of the first tag whose name matches exactly. It returns null when the
		/// shape has no Tags or no tag matches.
		/// </summary>
		private string GetTagValue(Shape target, string findName)
		{
			if(target.Tags != null)
			{
				for (int j = 0; j < target.Tags.Count; j++)
				{
					if (target.Tags[j].Name == findName)
					{
						return target.Tags[j].Value;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// stateInfo must be a ManualResetEvent, and the method returns as soon as it is set. For
		/// about the first 20 seconds (199 rounds of roughly 100 ms) it only polls. After that, it
		/// re-runs the two Housekeeping activation calls every 100 ms until signaled.
		/// </summary>
		private void PumpUntilSignaled(object stateInfo)
		{
			ManualResetEvent resetEvent = (ManualResetEvent)stateInfo;

			for (int i = 100; i < 20000; i += 100)
			{
				if (resetEvent.WaitOne(1))
				{
					return;
				}

				Thread.Sleep(100);
			}

			while (true)
			{
				if (resetEvent.WaitOne(1))
				{
					return;
				}
				Housekeeping.ActivateForPowerpointAddInAlways();
				Housekeeping.ActivatePowerpointAutomation();
				Thread.Sleep(100);
			}
		}

		/// <summary>
		/// Returns ImageFormat.Gif only when the decoded file is a GIF. Any other format, or a file
		/// that cannot be opened, gives null; a failure is logged at debug level.
		/// </summary>
		private ImageFormat DetectGifFormat(string filename)
		{
			ImageFormat ret = null;
			try
			{
				using (System.Drawing.Image img = System.Drawing.Image.FromFile(filename))
				{
					if (img.RawFormat.Equals(ImageFormat.Gif))
					{
						ret = ImageFormat.Gif;
					}
				}
			}
			catch ( Exception ex)
			{
				if (logHelper.Logger.IsDebugEnabled) { logHelper.Logger.Debug("ファイル：" + filename + "：" + ex.Message); }

			}
			return ret;
		}
		/// <summary>
		/// Draws TrialImage2 at its own size in the bottom-left corner. For a 1280x720 screenshot
		/// and a 200x50 mark, the rectangle is (0,670,200,50). Screenshots smaller than the mark in
		/// either dimension are left untouched.
		/// </summary>
		private void ApplyTrialMarkBottom(string screenshotFilePath)
		{
			var screenshotImg = System.Drawing.Image.FromFile(screenshotFilePath);
			var tmimg = conversionState.TrialImage2;
			if (screenshotImg.Width < tmimg.Width || screenshotImg.Height < tmimg.Height) {
				screenshotImg.Dispose();
				return;
			}
			System.Drawing.RectangleF rctComposition = new System.Drawing.RectangleF(0, screenshotImg.Height - tmimg.Height, tmimg.Width, tmimg.Height);
			// Drawing onto a Bitmap copy lets the source image be disposed below. Image.FromFile
			// keeps the file locked until disposal, so the copy can then be saved over the same
			// path.
			var composite_img = new System.Drawing.Bitmap(screenshotImg);
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(composite_img))
			{
				// Copying the source DPI keeps the saved file's resolution the same as the
				// original screenshot's.
				composite_img.SetResolution(screenshotImg.HorizontalResolution, screenshotImg.VerticalResolution);

				//アンチエイリアスモードを指定する
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

				//補間モードを指定する
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				g.DrawImage(screenshotImg, 0, 0, screenshotImg.Width, screenshotImg.Height);
				g.DrawImage(tmimg, rctComposition.Left, rctComposition.Top, rctComposition.Width, rctComposition.Height);
			}
			screenshotImg.Dispose();
			composite_img.Save(screenshotFilePath);
		}

		private void ApplyTrialMark(string screenshotFilePath)
		{
			System.Drawing.Image screenshotImg = System.Drawing.Image.FromFile(screenshotFilePath);
			// The mark image is loaded from the path stored in conversionState.Text. It is then
			// scaled into the Left/Top/Width/Height rectangle given to SetTrialMarkProps.
			System.Drawing.Image tiralImg = System.Drawing.Image.FromFile(this.conversionState.Text);
			Bitmap composite_img = new Bitmap(screenshotImg);
			Graphics g = Graphics.FromImage(composite_img);
			try
			{
				composite_img.SetResolution(screenshotImg.HorizontalResolution, screenshotImg.VerticalResolution);

				//アンチエイリアスモードを指定する
				g.SmoothingMode = SmoothingMode.AntiAlias;

				//補間モードを指定する
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.DrawImage(screenshotImg, 0, 0, screenshotImg.Width, screenshotImg.Height);
				g.DrawImage(tiralImg, this.conversionState.Left, this.conversionState.Top, this.conversionState.Width, this.conversionState.Height);
			}
			finally
			{
				g?.Dispose();
			}
			// Both sources are released before Save, because the screenshot file is still locked
			// by FromFile until then.
			screenshotImg.Dispose();
			tiralImg.Dispose();
			composite_img.Save(screenshotFilePath);
		}

		/// <summary>
		/// Replaces conversionState with a new instance holding only these five values. Anything
		/// set on the previous state is not carried over.
		/// </summary>
		public void SetTrialMarkProps(string path, int left, int top, int width, int height)
		{
			conversionState = new ConversionState()
			{
				Text = path,
				Left = left,
				Top = top,
				Width = width,
				Height = height
			};
		}

		/// <summary>
		/// Builds one Paragraph per notes paragraph, plus an extra paragraph at each line-break
		/// run, all sharing the notes paragraph's level. Null notes give an empty TextFrame.
		/// </summary>
		private TextFrame ConvertNotesToTextFrame(PresentationSlideSlideNotes slidenotes)
		{
			TextFrame textFrame = new TextFrame();

			if (slidenotes == null) return textFrame;

			int paragraphCount = slidenotes.ParagraphCount;

			for (int iPara = 0; iPara < paragraphCount; iPara++)
			{
				TextField bulletTextField = null;
				Paragraph paragraph = new Paragraph();
				var slideNoteParagraph = slidenotes.Paragraphs[iPara];
				paragraph.Level = slideNoteParagraph.level;
				int runCount = slideNoteParagraph.RunCount;

				for (int iRun = 0; iRun < runCount; iRun++)
				{
					var run = slideNoteParagraph.Runs[iRun];
					if (run.linebreak)
					{
						textFrame.TextRange.Paragraphs.Add(paragraph);
						paragraph = new Paragraph() { Level = slideNoteParagraph.level };
						// Clearing the last field stops text after a break from being merged into
						// a field of the previous paragraph.
						bulletTextField = null;

						continue;
					}

					if (run.Value == null)
					{
						// A run with no text is kept as a single space rather than dropped.
						run.Value = " ";
					}

					// The bullet word is added only before the first run. A paragraph whose first
					// run is a line break therefore gets no bullet.
					if (iRun == 0)
					{
						if (slideNoteParagraph.bulletString != string.Empty)
						{
							var bulletTextFild = new TextField() { Text = slideNoteParagraph.bulletString };
							// Run sizes are divided by 100, so a run size of 1800 becomes 18. The
							// bullet takes the run's bold and italic, is never underlined, and
							// uses the paragraph's bullet font.
							bulletTextFild.Format = new Format() { Bold = run.bold, Italic = run.italic, Underline = false, Size = (float)run.size / 100, Font = slideNoteParagraph.bulletfont };
							Word bulletWord = new Word();
							bulletWord.TextFields.Add(bulletTextFild);
							paragraph.Words.Add(bulletWord);
							paragraph.Bulleted = true;
						}
					}

					var textField = new TextField() { Text = run.Value };
					textField.Format = new Format() { Bold = run.bold, StrikeThrough = (run.strikeThrough != 0), Italic = run.italic, Underline = run.underline, Size = (float)run.size / 100 };
					// Despite its name, bulletTextField holds the last text field added. A run
					// whose Format compares equal to it with == is appended to that field instead
					// of becoming a new Word.
					if (bulletTextField != null)
					{
						if(bulletTextField.Format == textField.Format)
						{
							bulletTextField.Text += textField.Text;
							continue;
						}
					}

					bulletTextField = textField;

					Word word = new Word();
					word.TextFields.Add(textField);
					paragraph.Words.Add(word);
				}

				textFrame.TextRange.Paragraphs.Add(paragraph);
			}

			return textFrame;
		}



		/// <summary>
		/// Takes the path from ReadImagePathFromXml. Any non-.png file is copied as PNG (when its
		/// content already is PNG) or re-encoded beside itself, so "clip.gif" yields
		/// "clip.gif.png". An empty path, an unreadable image or an existing .png target throws
		/// inside the try and returns an empty string.
		/// </summary>
		private string GetPngImagePath(int iSlideIndex, string shapeId)
		{
			try
			{
				string filename = ReadImagePathFromXml(iSlideIndex, shapeId);

				string extension = System.IO.Path.GetExtension(filename).ToLower().ToLower();

				if (logHelper.Logger.IsDebugEnabled) { logHelper.Logger.Debug("拡張子名取得" + extension); }

				if (extension != ".png")
				{
					System.Drawing.Image img;

					img = System.Drawing.Image.FromFile(filename);

					if (img.RawFormat.Equals(ImageFormat.Png))
					{
						File.Copy(filename, filename + ".png");

						filename = filename + ".png";
						extension = ".png";
					}
					else
					{
						img.Save(filename + ".png", ImageFormat.Png);

						filename = filename + ".png";
						extension = ".png";
					}

				}



				if (extension == ".png")
				{
					if (logHelper.Logger.IsDebugEnabled) { logHelper.Logger.Debug("動画画像ファイル" + filename); }


					return filename;
				}
			}
			catch
			{
			}

			return string.Empty;
		}

		/// <summary>
		/// Copies the two animation tags read through slideManager onto the slide. This happens
		/// only when the file named by ANIMATION_FILE exists, and Tags is created if it is missing.
		/// </summary>
		private void AttachSlideTags(ref Slide slide)
		{
			string aniFileName = slideManager.get_TagValue("ANIMATION_FILE");

			string aniFilePath = slideManager.get_TagValue("ANIMATION_FILE_PATH");

			if (File.Exists(aniFileName) == false)
			{
				//ファイルがない場合には何もしない
				return;
			}
			if (slide.Tags == null)
			{
				slide.Tags = new Tags();
			}

			slide.Tags.Add("ANIMATION_FILE", aniFileName);
			slide.Tags.Add("ANIMATION_FILE_PATH", aniFilePath);
		}

		private void ResolveShapeImage(ref Shape shape, ref IShapeMgmt4 shapeMgmt)
		{
			if (logHelper.Logger.IsDebugEnabled) { logHelper.Logger.Debug("動画ファイルの取得（HTMLの取得）"); }


			String htmlContents = shapeMgmt.PublishedSlideHTMContentsOfOriginalPresentation;

			// The HTML comes from the published slide. This specific object opening tag is
			// stripped before the scan.
			htmlContents = htmlContents?.Replace("<object classid=\"clsid:05589FA1-C356-11CE-BF01-00AA0055595A\">", "");

			if (!string.IsNullOrEmpty(htmlContents))
			{
				// Scans for the first position whose text equals the shape ID. Lookups that run
				// past the end of the string, or find no later "OBJECT", throw inside the loop's
				// try and the scan moves on.
				for (int i = 0; i < htmlContents.Length; i++)
				{
					try
					{
						if (htmlContents.Substring(i, shapeMgmt.ID.ToString(CultureInfo.InvariantCulture).Length) == shapeMgmt.ID.ToString(CultureInfo.InvariantCulture))
						{
							int endIndex = htmlContents.IndexOf("OBJECT", i);
							string objKaiseki = htmlContents.Substring(i, endIndex - i);

							int findIndex = objKaiseki.IndexOf("src=") + 4;
							endIndex = objKaiseki.IndexOf("target=", findIndex);

							if (endIndex == -1)
							{
								break;
							}
							// The extracted text runs from just after "src=" to four characters
							// past the start of "target=". It is then joined to ImageFolder.
							endIndex = endIndex + 4;
							string kotei = objKaiseki.Substring(findIndex, endIndex - findIndex);
							kotei = System.IO.Path.Combine(ImageFolder, kotei);
							// Only an existing file replaces shape.Image.FileName. The first match
							// that reaches this point ends the scan either way.
							if (File.Exists(kotei) == true)
							{
								shape.Image.FileName = kotei;
								if (logHelper.Logger.IsDebugEnabled) { logHelper.Logger.Debug("ムービーファイル名：" + kotei); }
							}
							break;
						}
					}
					catch
					{

					}
				}
			}
			if (logHelper.Logger.IsDebugEnabled) { logHelper.Logger.Debug("動画ファイルの取得（HTMLの取得）終了"); }


		}

		/// <summary>
		/// 動画ファイルのファイル名を取得
		/// </summary>
		/// <param name="iSlideIndex"></param>
		/// <param name="shapeId"></param>
		/// <returns></returns>
		private String ReadImagePathFromXml(int iSlideIndex, string shapeId)
		{
			// Reloads the export XML on every call. It selects the Image element by the slide's
			// Index and the shape's Id, with shapeId inserted unquoted into the XPath.
			string xmlFileName = Path.Combine(ExportFolderPath, "presentation.solvanex.xml");
			string filePath = string.Empty;
			try
			{
				XmlDocument xml = new XmlDocument();

				// OpenXmlファイルを読み込み
				xml.Load(xmlFileName);

				// Xml内のシェイプのパスを取得する(Target部分の取得)
				XmlNode node = xml.SelectSingleNode("/pktXml/Presentation/Slides/Slide[@Index=" + iSlideIndex.ToString(CultureInfo.InvariantCulture) + "]/Shapes/Shape[@Id=" + shapeId + "]/Image");

				// A missing node throws here and is caught, so both a missing node and a missing
				// FileName attribute give an empty string.
				XmlNode attrFileName = node.Attributes.GetNamedItem("FileName");
				if (attrFileName == null)
				{
					return filePath;
				}

				//カッターの記載方法が変わったので、attributeからpathを取得
				filePath = attrFileName.Value;

				if (logHelper.Logger.IsDebugEnabled) { logHelper.Logger.Debug("取得した動画ファイル名：" + filePath); }

				// Relative paths in the XML are resolved against BaseFolder.
				if (!Path.IsPathRooted(filePath))
				{
					if (logHelper.Logger.IsDebugEnabled) { logHelper.Logger.Debug("相対パスを絶対パスに変更する"); }
					filePath = Path.Combine(BaseFolder, filePath);
				}


			}
			catch
			{
			}

			if (logHelper.Logger.IsDebugEnabled) { logHelper.Logger.Debug("GetMovieFileNameRelative：" + filePath); }

			return filePath;
		}

		/// <summary>
		/// 動画の自動再生値を取得
		/// </summary>
		/// <param name="iSlideIndex"></param>
		/// <param name="shapeId"></param>
		/// <returns></returns>
		private int ReadSizeFromXml(int iSlideIndex, string shapeId)
		{
			string xmlFileName = Path.Combine(ExportFolderPath, "presentation.solvanex.xml");
			string value = "";
			try
			{
				XmlDocument xml = new XmlDocument();

				// OpenXmlファイルを読み込み
				xml.Load(xmlFileName);

				// Xml内のシェイプのパスを取得する(Target部分の取得)
				XmlNode node = xml.SelectSingleNode("/pktXml/Presentation/Slides/Slide[@Index=" + iSlideIndex.ToString(CultureInfo.InvariantCulture) + "]/Shapes/Shape[@Id=" + shapeId + "]/Image");

				// A missing node or AutomaticPlay attribute throws and is caught, leaving value
				// empty.
				value = node.Attributes.GetNamedItem("AutomaticPlay").Value;

				if (logHelper.Logger.IsDebugEnabled) { logHelper.Logger.Debug("取得した動画オートプレイ値：" + value); }


			}
			catch
			{
			}

			if (logHelper.Logger.IsDebugEnabled) { logHelper.Logger.Debug("動画オートプレイ値：" + value); }

			// 80 is returned when the value is empty or not an integer. Otherwise the value is
			// divided by 1000 with integer division, so "5000" gives 5 and "1500" gives 1.
			int iAutoRunValue = 80;
			try
			{
				iAutoRunValue = int.Parse(value);

				iAutoRunValue = iAutoRunValue / 1000;
			}
			catch
			{
			}
			return iAutoRunValue;
		}

		/// <summary>
		///	動画の座標を取得（動画の左上の座標を取る） 
		/// </summary>
		/// <param name="iSlideIndex"></param>
		/// <param name="shapeId"></param>
		/// <returns></returns>
		private (double, double) ReadPositionFromXml(int iSlideIndex, string shapeId)
		{
			string xmlFileName = Path.Combine(ExportFolderPath, "presentation.solvanex.xml");
			string value1 = null;
			string value2 = null;
			double d1 = (double)0.0f;
			double d2 = (double)0.0f;
			try
			{
				XmlDocument xml = new XmlDocument();

				// OpenXmlファイルを読み込み
				xml.Load(xmlFileName);

				// Xml内のシェイプのパスを取得する(Target部分の取得)
				XmlNode node = xml.SelectSingleNode("/pktXml/Presentation/Slides/Slide[@Index=" + iSlideIndex.ToString(CultureInfo.InvariantCulture) + "]/Shapes/Shape[@Id=" + shapeId + "]/Image");

				// A missing Image element gives (0,0). Missing Left or Top attributes count as
				// "0".
				if(node == null)
				{
					return (0f,0f);
				}

				System.Xml.XmlNode attrLeft = node.Attributes.GetNamedItem("Left");
				if (attrLeft == null)
				{
					value1 = "0";
				}
				else
				{
					value1 = attrLeft.Value;
				}

				System.Xml.XmlNode attrTop = node.Attributes.GetNamedItem("Top");
				if (attrTop == null)
				{
					value2 = "0";
				}
				else
				{
					value2 = attrTop.Value;
				}
				// TryParse uses the current culture, and a value it cannot parse leaves that
				// coordinate at 0.
				double.TryParse(value1, out d1);
				double.TryParse(value2, out d2);
			}
			catch
			{
				if (logHelper.Logger.IsDebugEnabled) { logHelper.Logger.Error("動画の座標の取得に失敗しました。Left:" + value1 + "Top:" + value2); }
			}

			if (logHelper.Logger.IsDebugEnabled) { logHelper.Logger.Debug("動画の座標の取得に失敗しました。Left:" + value1 + "Top:" + value2); }

			return (d1, d2);
		}
	}
}
