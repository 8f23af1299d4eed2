/*
 * Turns a PowerPoint presentation's slide masters and custom layouts into the converter's
 * Slide/Shape model, using COM interop. Each shape is exported to an image file, and its position
 * is measured back in slide points. MeasureSlideDpi must run first: it sets PptMagicDPI, which
 * ExportShapeImage uses to turn image pixel sizes into points, and until then the value stays at
 * 72. ConvertSlideToXml caches each design's master and each layout in a caller-owned list, so
 * later slides reuse them and re-export only their slide-number shapes. In VectorOutput mode the
 * hidden master and layout shapes are queued, and RestoreHiddenShapes makes them visible again;
 * all of this state is static and shared.
 */
using ZendaVik.TelneRex;
using ZendaVik.Log;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO;

namespace AnimationConversion
{
    /// <summary>
    /// Holds only static members, so every field below is shared by all conversions running in the
    /// process.
    /// </summary>
    class SlideExporter
    {
        /// <summary>
        /// The logger is named after the declaring type's full name, found through reflection.
        /// </summary>
        private static readonly LogHelper Log = new LogHelper(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());

        /// <summary>
        /// Conversion factor from exported image inches to slide units. It starts at 72, is
        /// overwritten by MeasureSlideDpi, and is read by ExportShapeImage.
        /// </summary>
        private static float _pptMagicDPI = 72f;
        /// <summary>
        /// Filled from PageSetup by MeasureSlideDpi; the width feeds the PptMagicDPI calculation.
        /// </summary>
        private static float _slideWidth;
        private static float _slideHeight;

        public static float PptMagicDPI
        {
            get { return _pptMagicDPI; }
            set { _pptMagicDPI = value; }
        }
        public static float SlideWidth
        {
            get { return _slideWidth; }
            set { _slideWidth = value; }
        }

        public static float SlideHeight
        {
            get { return _slideHeight; }
            set { _slideHeight = value; }
        }

        /// <summary>
        /// Master and layout shapes that ConvertSlideToXml hid while VectorOutput was on. The COM
        /// references are kept until RestoreHiddenShapes makes the shapes visible and releases
        /// them.
        /// </summary>
        private static List<Microsoft.Office.Interop.PowerPoint.Shape> _vectorHideShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
        private static bool _vectorOutput = false;
        /// <summary>
        /// When true, ConvertSlideToXml leaves exported master and layout shapes out of the model
        /// and queues them in _vectorHideShapes instead.
        /// </summary>
        public static bool VectorOutput
        {
            get { return _vectorOutput; }
            set { _vectorOutput = value; }
        }
        /// <summary>
        /// Exports slide 1 as a PNG into docPath, reads it back and derives PptMagicDPI from the
        /// image's pixel width and resolution, then deletes the file. If the export fails, it trims
        /// custom layouts and retries, first with slide 1 and then with a temporarily added slide.
        /// If every attempt fails, the first exception is rethrown.
        /// </summary>
        internal static void MeasureSlideDpi(Microsoft.Office.Interop.PowerPoint.Presentation presentation, string docPath)
        {
            // スライドサイズから画像のDPIを求める
            if (Log.Logger.IsDebugEnabled)
            {
                Log.Logger.Debug("スライド画像の出力開始");
            }

            // CreateDirectory also succeeds when the directory already exists, so repeated runs
            // into the same path do not fail here.
            var dire = Directory.CreateDirectory(docPath);
            string imageFilePath = Path.Combine(docPath, @"dpitest.png");

            // These sizes are stored before the export, and SlideWidth is read again in the DPI
            // formula below.
            SlideExporter.SlideWidth = presentation.PageSetup.SlideWidth;
            SlideExporter.SlideHeight = presentation.PageSetup.SlideHeight;

            try
            {
                // The Slides collection is 1-based, so this is the first slide; it throws when
                // there are no slides or the export fails.
                presentation.Slides[1].Export(imageFilePath, @"png");
            }
            catch (Exception e)
            {
                if (Log.Logger.IsDebugEnabled)
                {
                    Log.Logger.Debug(e.ToString());
                    Log.Logger.Debug("GeneratePptDPI 失敗");
                    Log.Logger.Error("スライド数 0 のプレゼン全てから変換を試みたスタックトレース: " + e.StackTrace);
                }
                // スライドを含まない旧式のファイル違反エラーの可能性
                // スライド数0ならば、新しくスライドを追加した場合、一時的にファイル違反エラーが解消しないか？
                bool persuceed = false;
                // Trims every design's layouts down to at most 1022 and reports false if any
                // master still holds more than 1024. Only on true is a retry attempted.
                if (CorruptCandidatePresentation_All(presentation))
                {
                    try
                    {
                        // Second attempt with the first slide, now that the layout counts have
                        // been reduced.
                        presentation.Slides[1].Export(imageFilePath, @"png"); // スライドを見かけ上増やした状態で再度変換を試みる
                        persuceed = true; // 変換完了
                    }
                    catch
                    {
                        try
                        {
                            // Inserts a new slide at position Count, using slide 1's layout, and
                            // exports that slide instead.
                            Microsoft.Office.Interop.PowerPoint.Slide baseslide = presentation.Slides.AddSlide(presentation.Slides.Count, presentation.Slides[1].CustomLayout);
                            baseslide.Export(imageFilePath, @"png"); // 解消しないので、新しく追加したスライドの状態で試みる
                            // The temporary slide is deleted right after the export, so the
                            // presentation ends with its original slide count.
                            baseslide.Delete();
                            int i = System.Runtime.InteropServices.Marshal.ReleaseComObject(baseslide);
                            persuceed = true; // 変換完了
                        }
                        catch
                        {
                            // Rethrows the exception from the first export rather than the one
                            // from this retry.
                            throw e;
                        }
                    }
                }
                // persuceed stays false when layout trimming returned false, because then no retry
                // ran.
                if (!persuceed)
                {
                    throw e;
                }
            }

            var img = System.Drawing.Image.FromFile(imageFilePath);
            // Slide width in points times the mean image DPI, divided by pixel width. Example:
            // width 960, 96×96 dpi, 1280 px gives 960·96/1280 = 72.
            PptMagicDPI = (SlideWidth * ((img.HorizontalResolution + img.VerticalResolution) / 2.0f)) / img.Width;
            // Image.FromFile keeps the file locked until the image is disposed, so Dispose must
            // come before File.Delete.
            img.Dispose();

            File.Delete(imageFilePath);

            if (Log.Logger.IsDebugEnabled)
            {
                Log.Logger.Debug("スライド画像の出力終了");
            }

        }

        /// <summary>
        /// Works only on the presentation's default SlideMaster. Below 1024 layouts it returns true
        /// without changes. Otherwise it collects the layout index of every slide, sorts the list,
        /// and walks the layouts from last to first. It deletes a layout whose Index is above the
        /// current used entry and steps to the next lower used entry otherwise. It stops once Count
        /// − 1022 layouts are deleted or the used entries run out. The result is true if the count
        /// then drops below 1024.
        /// </summary>
        private static bool CorruptCandidatePresentation(Microsoft.Office.Interop.PowerPoint.Presentation PowerPointPresentation)
        {

            bool CanAddSlide = false;
            Microsoft.Office.Interop.PowerPoint.Master PowerPointMaster = PowerPointPresentation.SlideMaster;
            Microsoft.Office.Interop.PowerPoint.CustomLayouts Layouts = PowerPointMaster.CustomLayouts;

            if (Layouts.Count < 1024)
            {
                CanAddSlide = true;
            }
            else
            {
                List<int> IndexUsedByNormalSlidesList = new List<int>();
                Microsoft.Office.Interop.PowerPoint.Slides Slides = PowerPointPresentation.Slides;
                // Walks slides from last to first; each slide's Layout and Slide COM objects are
                // released right after their index is read.
                for (int i = Slides.Count; i > 0; --i)
                {
                    Microsoft.Office.Interop.PowerPoint.Slide Slide = Slides[i];
                    Microsoft.Office.Interop.PowerPoint.CustomLayout Layout = Slide.CustomLayout;
                    IndexUsedByNormalSlidesList.Add(Layout.Index);
                    int j1 = System.Runtime.InteropServices.Marshal.ReleaseComObject(Layout);
                    int j2 = System.Runtime.InteropServices.Marshal.ReleaseComObject(Slide);
                }
                IndexUsedByNormalSlidesList.Sort();
                // Relies on at least one slide, since [0] is read. When the smallest used index
                // exceeds 1, a leading 0 is added so the walk can also delete layouts below the
                // smallest used one. Example: used [3] becomes [0,3], and layouts 2 and 1 can then
                // be deleted.
                if (IndexUsedByNormalSlidesList[0] > 1) // index 1 layout is always unused
                {
                    IndexUsedByNormalSlidesList.Insert(0, 0); // index 0 layout isminimum, always used
                }
                // Example: 1030 layouts gives 1030 − 1022 = 8 layouts to remove.
                int RemoveLayoutCount = Layouts.Count - (1024 - 2); // reserve empty slot for adding slide (grow slots are 4)
                // Iterating from the highest index downward means a deletion never shifts the
                // index of a layout still to be visited.
                for (int m = Layouts.Count, n = IndexUsedByNormalSlidesList.Count - 1; m >= 1 && RemoveLayoutCount > 0 && n >= 0; --m)
                {
                    Microsoft.Office.Interop.PowerPoint.CustomLayout Layout = Layouts[m];
                    int UnusedLayoutIndex = Layout.Index;
                    if (IndexUsedByNormalSlidesList[n] < UnusedLayoutIndex)
                    {
                        Layout.Delete();
                        --RemoveLayoutCount;
                    }
                    else
                    {
                        --n;
                    }
                    int i = System.Runtime.InteropServices.Marshal.ReleaseComObject(Layout);
                }
                if (Layouts.Count < 1024)
                {
                    CanAddSlide = true;
                }

                int i1 = System.Runtime.InteropServices.Marshal.ReleaseComObject(Slides);
            }

            int i2 = System.Runtime.InteropServices.Marshal.ReleaseComObject(Layouts);
            int i3 = System.Runtime.InteropServices.Marshal.ReleaseComObject(PowerPointMaster);

            return CanAddSlide;
        }


        /// <summary>
        /// For each design, from last to first, deletes custom layouts from the end while that
        /// master has more than 1022. Failures on single deletes are ignored. It returns false as
        /// soon as a master still has more than 1024 layouts, which also ends the outer loop early.
        /// The COM objects for each design are released on every pass.
        /// </summary>
        private static bool CorruptCandidatePresentation_All(Microsoft.Office.Interop.PowerPoint.Presentation PowerPointPresentation)
        {

            bool CanAddSlide = true;

            Microsoft.Office.Interop.PowerPoint.Designs PowerPointDesigns = PowerPointPresentation.Designs;

            for (int i = PowerPointDesigns.Count; i > 0 && CanAddSlide; --i)
            {
                Microsoft.Office.Interop.PowerPoint.Design PowerPontDesign = PowerPointDesigns[i];
                Microsoft.Office.Interop.PowerPoint.Master PowerPointMaster = PowerPontDesign.SlideMaster;
                Microsoft.Office.Interop.PowerPoint.CustomLayouts Layouts = PowerPointMaster.CustomLayouts;

                // Layouts.Count is re-read on every pass, so a failed delete only moves j down.
                // Example: 1030 layouts with all deletes succeeding removes 8 and stops at 1022.
                for (int j = Layouts.Count; j >= 1 && Layouts.Count > 1024 - 2; --j)
                {
                    Microsoft.Office.Interop.PowerPoint.CustomLayout LayoutToDelete = Layouts[j];
                    try
                    {
                        LayoutToDelete.Delete();
                    }
                    catch { }
                }
                if (Layouts.Count > 1024)
                {
                    CanAddSlide = false;
                }

                int i1 = System.Runtime.InteropServices.Marshal.ReleaseComObject(Layouts);
                int i2 = System.Runtime.InteropServices.Marshal.ReleaseComObject(PowerPointMaster);
                int i3 = System.Runtime.InteropServices.Marshal.ReleaseComObject(PowerPontDesign);
            }

            int i4 = System.Runtime.InteropServices.Marshal.ReleaseComObject(PowerPointDesigns);

            return CanAddSlide;
        }

        /// <summary>
        /// Exports one shape to imagePath in the format given by its extension, and returns in
        /// shapeRec the shape's rendered box in slide points. If the first export throws, shapeRec
        /// is all zeros and no file is read. Otherwise a 10×10 helper rectangle is added beyond the
        /// shape's bottom-right corner. The two are exported together, and the rendered top-left is
        /// found by subtracting that combined size from the helper's far edge. The helper is
        /// deleted afterwards.
        /// </summary>
        internal static void ExportShapeImage(Microsoft.Office.Interop.PowerPoint.Shapes parentShape, Microsoft.Office.Interop.PowerPoint.Shape shape, string imagePath, SizeF slideSizeF, float shapeScaleParameter, out RectangleF shapeRec)
        {

            if (Log.Logger.IsDebugEnabled)
            {
                Log.Logger.Debug("AddSolvanexShapeFromPPShape 開始");
            }

            RectangleF rec = new RectangleF();
            rec.X = shape.Left;
            rec.Y = shape.Top;
            rec.Width = shape.Width;
            rec.Height = shape.Height;
            // The out parameter is assigned at once, so it holds the plain shape bounds even if a
            // later step throws.
            shapeRec = rec;

            var baseScaleX = PptMagicDPI;
            var baseScaleY = PptMagicDPI;

            // The export size is the slide size times the scale parameter, whatever the shape's
            // own size is.
            float widthForImage = slideSizeF.Width * shapeScaleParameter;
            float heightForImage = slideSizeF.Height * shapeScaleParameter;

            Microsoft.Office.Interop.PowerPoint.PpShapeFormat format = Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatPNG;
            string extStr = System.IO.Path.GetExtension(imagePath).ToLower();
            // Only .jpg, .bmp and .emf are mapped; any other extension, or none, exports as PNG.
            switch (extStr)
            {
                case @".jpg":
                    format = Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatJPG;
                    break;
                case @".bmp":
                    format = Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatBMP;
                    break;
                case @".emf":
                    format = Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatEMF;
                    break;
                default:
                    format = Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatPNG;
                    break;
            }

            if (Log.Logger.IsDebugEnabled)
            {
                Log.Logger.Debug(@"1 通常出力");
            }
            // OPTからのexportはInternalErrorとなるらしい
            try
            {
                // ppScaleXY with these dimensions sets the export scale; the pixel result is
                // converted back below.
                shape.Export(imagePath, format, (int)widthForImage, (int)heightForImage, Microsoft.Office.Interop.PowerPoint.PpExportMode.ppScaleXY);
            }
            catch (Exception)
            {
                shapeRec = new RectangleF(0f, 0f, 0f, 0f);
                return;
            }

            var img = System.Drawing.Image.FromFile(imagePath);
            // Example: 1920 px at 96 dpi with PptMagicDPI 72 and scale 2 gives 1920/96·72/2 = 720
            // points.
            var shapeImgWidth = img.Width / img.HorizontalResolution * baseScaleX / shapeScaleParameter;
            var shapeImgHeight = img.Height / img.VerticalResolution * baseScaleY / shapeScaleParameter;
            img.Dispose();

            if (Log.Logger.IsDebugEnabled)
            {
                Log.Logger.Debug(@"2 透過情報取得");
            }
            // Placing the helper past the shape's bottom-right edge by the full rendered size
            // keeps it beyond everything the shape's image covers. As a result, the combined
            // range's right and bottom edges are the helper's.
            float AddPointX = rec.Left + rec.Width + shapeImgWidth; // shape座標左上が0座標となるので、slide外位置
            float AddPointY = rec.Top + rec.Height + shapeImgHeight; // shape座標左上が0座標となるので、slide外位置
            Microsoft.Office.Interop.PowerPoint.Shape dummyshape = null;
            try
            {
                dummyshape = parentShape.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, AddPointX, AddPointY, 10, 10);
            }
            catch (Exception e)
            { throw e; }

            // Scans the collection from the end for the 1-based indices of the shape and the
            // helper, stopping once both are found or the start is reached.
            int cnt = parentShape.Count;
            int spindex = 0;
            int dsindex = 0;
            int id = shape.Id;
            int didx = dummyshape.Id;
            while (cnt > 0 && (spindex == 0 || dsindex == 0))
            {
                int compid = parentShape[cnt].Id;
                if (compid == id)
                {
                    spindex = cnt;
                }
                else if (compid == didx)
                {
                    dsindex = cnt;
                }
                --cnt;
            }

            // Range takes an array of those indices to form a two-shape selection for one combined
            // export.
            Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = parentShape.Range(new object[] { dsindex, spindex });

            string tmpImgPath = imagePath + @".none.png";

            if (Log.Logger.IsDebugEnabled)
            {
                Log.Logger.Debug(@"3 遮蔽物を無くした時のshapeの大きさ算出");
            }
            // Same pixel-to-point conversion as above, but without dividing by
            // shapeScaleParameter, because this export uses no scale.
            shapeRange.Export(tmpImgPath, format, 0, 0, Microsoft.Office.Interop.PowerPoint.PpExportMode.ppRelativeToSlide);
            var img2 = System.Drawing.Image.FromFile(tmpImgPath);
            float firstWidth = img2.Width / img2.HorizontalResolution * baseScaleX;
            float firstHeight = img2.Height / img2.VerticalResolution * baseScaleY;
            // Example: the helper's right edge is at AddPointX + 10 = 520, and a combined width of
            // 440 gives firstX = 80. The rendered image then starts 20 points left of a shape
            // whose Left is 100.
            float firstX = AddPointX + 10 - firstWidth;
            float firstY = AddPointY + 10 - firstHeight;

            if (Log.Logger.IsDebugEnabled)
            {
                Log.Logger.Debug(@"4 算出が終わったので、不要リソースの解放");
            }
            img2.Dispose();
            // The helper and the temporary file are removed before returning, so the presentation
            // and folder only keep the real export.
            dummyshape.Delete();
            System.IO.File.Delete(tmpImgPath);

            // Pictures and linked pictures are exported again at twice the slide size, overwriting
            // imagePath. shapeRec still comes from the first export.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture
                || shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
            {
                shape.Export(imagePath, format, (int)(slideSizeF.Width * 2), (int)(slideSizeF.Height * 2), Microsoft.Office.Interop.PowerPoint.PpExportMode.ppScaleXY);
            }

            shapeRec = new RectangleF(firstX, firstY, shapeImgWidth, shapeImgHeight);

            if (Log.Logger.IsDebugEnabled)
            {
                Log.Logger.Debug("AddSolvanexShapeFromPPShape 終了");
            }
        }

        /// <summary>
        /// Makes every queued shape visible again, releases its COM reference and empties the list.
        /// It is meant to run after output built with VectorOutput on.
        /// </summary>
        internal static void RestoreHiddenShapes()
        {
            foreach (Microsoft.Office.Interop.PowerPoint.Shape backup in _vectorHideShapes)
            {
                backup.Visible = Microsoft.Office.Core.MsoTriState.msoTrue; // copyしているので、復帰必須
                int i = System.Runtime.InteropServices.Marshal.ReleaseComObject(backup);
            }

            _vectorHideShapes.Clear();


        }
        /// <summary>
        /// Sets DisplayMasterShapes on the slide at that 1-based position to match
        /// masterOutputFlag. It returns true only when the value actually changed, so a caller can
        /// tell whether there is anything to undo.
        /// </summary>
        internal static bool SetMasterShapesVisible(Microsoft.Office.Interop.PowerPoint.Presentation presentation, int slideId, bool masterOutputFlag)
        {
            if (masterOutputFlag)
            {
                if (presentation.Slides[slideId].DisplayMasterShapes == Microsoft.Office.Core.MsoTriState.msoFalse)
                {
                    presentation.Slides[slideId].DisplayMasterShapes = Microsoft.Office.Core.MsoTriState.msoTrue;
                    return true;
                }
            }
            else
            {
                if (presentation.Slides[slideId].DisplayMasterShapes == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    presentation.Slides[slideId].DisplayMasterShapes = Microsoft.Office.Core.MsoTriState.msoFalse;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fills slide.Master and slide.CustomLayout for the slide at 1-based position slideId.
        /// pptDesignSolvanexSlideList is indexed by design index − 1, and each entry's Layouts by
        /// layout index − 1. The first slide using a design or layout exports its visible,
        /// non-placeholder shapes as images and stores the result. Later slides take the stored
        /// model and re-export only shapes marked SlideNumber, whose text depends on the slide.
        /// solvanexCache lookups that throw are treated as having no cache.
        /// </summary>
        internal static void ConvertSlideToXml(Microsoft.Office.Interop.PowerPoint.Presentation presentation, int slideId, Slide slide, float shapeScaleParameter, string imageDirectoryPath, List<ZendaVik.PowerPointToNordaVanXmlConverter.XmlConverter.PresentationDesin> pptDesignSolvanexSlideList, MasterSlideCache solvanexCache)
        {
            if (Log.Logger.IsDebugEnabled)
            {
                Log.Logger.Debug("parseDesignAndLayoutData 開始");
            }

            // デザイン、レイアウトの画像出力先ディレクトリ作成
            var imgDir = Directory.CreateDirectory(imageDirectoryPath);

            // 現在スライドのデザインID
            int slidePresentDesignId = presentation.Slides[slideId].Design.Index;
            // Design.Index is 1-based while the list is 0-based, hence the −1.
            int pptDesinIndex = slidePresentDesignId - 1;

            // 現在スライドのレイアウトID
            int slidePresentLayoutId = presentation.Slides[slideId].CustomLayout.Index;
            int pptLayoutIndex = slidePresentLayoutId - 1;

            float PowerPointVersion = float.Parse(presentation.Application.Version, System.Globalization.CultureInfo.InvariantCulture);
            SlideDocument designCashe = null;

            // マスターの表示オプション保持
            bool masterOption = (presentation.Slides[slideId].DisplayMasterShapes == Microsoft.Office.Core.MsoTriState.msoTrue) ? true : false;
            slide.DisplayMasterShapes = masterOption;

            var slideSizeF = new SizeF(presentation.PageSetup.SlideWidth, presentation.PageSetup.SlideHeight);

            // Pads the list with nulls so pptDesinIndex is valid. Example: design 3 with an empty
            // list adds three nulls, and index 2 is then used.
            while (pptDesignSolvanexSlideList.Count < slidePresentDesignId)
            {
                pptDesignSolvanexSlideList.Add(null);
            }

            // XMLキャッシュに現在のIDを持っているかを確認
            string targetDesignKey = @"dpptget_" + slidePresentDesignId.ToString() + @"_default_";
            try
            { designCashe = solvanexCache[targetDesignKey]; }
            catch
            { }

            // A non-null entry means an earlier slide already converted this design's master.
            if (pptDesignSolvanexSlideList[pptDesinIndex] != null)
            {
                // 既に、このデザインは出力済み
                if (Log.Logger.IsDebugEnabled)
                {
                    Log.Logger.Debug("デザイン2");
                }
                // The slide gets its own Master object, filled by Copy from the stored one. The
                // stored entry is not the object edited below.
                slide.Master = new Slide();
                slide.Master.Copy(pptDesignSolvanexSlideList[pptDesinIndex].Master);
                var createMaster = new List<Shape>();
                // Shapes marked SlideNumber are the ones whose text changes per slide, so only
                // these are exported again.
                for (var i = 0; i < slide.Master.Shapes.Count; ++i)
                {
                    if (slide.Master.Shapes[i].SpecialType == SolvanexSpecialShapeType.SlideNumber)
                    {
                        createMaster.Add(slide.Master.Shapes[i]);
                    }
                }
                if (createMaster.Count > 0)
                {
                    // フッターだけ再取得
                    slide.Master.Id = slidePresentDesignId.ToString(System.Globalization.CultureInfo.InvariantCulture) + @"_footer_" + slideId.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    Microsoft.Office.Interop.PowerPoint.Shapes parentShape = presentation.Designs[slidePresentDesignId].SlideMaster.Shapes;
                    // Matches presentation shapes to marked model shapes by Id string and swaps in
                    // a fresh export. An exception for one shape is swallowed, and the copied
                    // shape stays in place.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in parentShape)
                    {
                        try
                        {
                            // IDが一致するか調べる
                            string cshapeid = shape.Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            int cind = createMaster.FindIndex(s => s.Id == cshapeid);
                            if (cind != -1)
                            {
                                // フッターである
                                string imgfilePath = Path.Combine(imageDirectoryPath, string.Format("{0}_{1}_{2}.png", slidePresentDesignId, slideId, shape.Id));
                                var solvanexShape = MakeSolvanexShapeFromPPShape(presentation, parentShape, shape, slideId, imgfilePath, slideSizeF, shapeScaleParameter);
                                int inindex = slide.Master.Shapes.IndexOf(createMaster[cind]);
                                slide.Master.Shapes[inindex] = solvanexShape;
                            }
                        }
                        catch
                        { }
                    }
                }
            }
            else
            {
                if (Log.Logger.IsDebugEnabled)
                {
                    Log.Logger.Debug("デザイン3-1");
                }
                // 現在スライドのデザインは、まだ出力していない
                ZendaVik.PowerPointToNordaVanXmlConverter.XmlConverter.PresentationDesin presentDesin = new ZendaVik.PowerPointToNordaVanXmlConverter.XmlConverter.PresentationDesin() { Master = new Slide() { Id = slidePresentDesignId.ToString() } };
                Microsoft.Office.Interop.PowerPoint.Shapes parentShape = presentation.Designs[slidePresentDesignId].SlideMaster.Shapes;
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in parentShape)
                {
                    try
                    {
                        // 表示されているか
                        if (shape.Visible != Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            continue;
                        }

                        // 特定の図形は入れない
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                        {
                            continue;
                        }
                    }
                    catch
                    {
                        continue;
                    }

                    string tagUse = null;
                    // The slide-number check runs when there is no cache, or when the cache lists
                    // this shape id as a text shape. If the check finds the token, it has already
                    // written the slide's number into the shape.
                    if (designCashe == null // XMLキャッシュなし
                        || designCashe.HasTextShape((ulong)shape.Id)) // XMLキャッシュがあるなら、Master情報にあるかを確認
                    {
                        tagUse = GetDesinPlaceHolderStringFromShape(shape, slideId); // プレゼンタグがあるかを確認
                    }
                    if (Log.Logger.IsDebugEnabled)
                    {
                        Log.Logger.Debug("デザイン3-1-2");
                    }

                    string imgfilePath = Path.Combine(imageDirectoryPath, string.Format("{0}_{1}.png", slidePresentDesignId, shape.Id));
                    // Exported after the number was substituted, so the image shows this slide's
                    // number.
                    var solvanexShape = CreateSolvanexShapeFromPPShape(presentation, parentShape, shape, imgfilePath, slideSizeF, shapeScaleParameter);
                    if (tagUse != null)
                    {
                        // Writes the original token text back into the shape, so later slides can
                        // substitute their own number.
                        solvanexShape.SpecialType = SolvanexSpecialShapeType.SlideNumber;
                        SetTextArea(shape, tagUse);
                    }

                    // 再設定により非表示に戻っている場合も存在、明示的にオフ
                    shape.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;

                    if (VectorOutput)
                    {
                        _vectorHideShapes.Add(shape); // copy済みなので、出力後復帰
                    }
                    else
                    {
                        presentDesin.Master.Shapes.Add(solvanexShape);
                    }

                    if (Log.Logger.IsDebugEnabled)
                    {
                        Log.Logger.Debug("デザイン3-1-4");
                    }
                }


                slide.Master = new Slide();
                slide.Master.Copy(presentDesin.Master);
                // Storing the new entry makes later slides of this design take the first branch.
                pptDesignSolvanexSlideList[pptDesinIndex] = presentDesin;
            }


            // Pads the design's layout list with nulls, in the same way as the design list above.
            while (pptDesignSolvanexSlideList[pptDesinIndex].Layouts.Count < slidePresentLayoutId)
            {
                pptDesignSolvanexSlideList[pptDesinIndex].Layouts.Add(null);
            }

            // This branch mirrors the master branch above, but uses the layout's shapes.
            if (pptDesignSolvanexSlideList[pptDesinIndex].Layouts[pptLayoutIndex] != null)
            {
                if (Log.Logger.IsDebugEnabled)
                {
                    Log.Logger.Debug("レイアウト");
                }

                slide.CustomLayout = new Slide();
                slide.CustomLayout.Copy(pptDesignSolvanexSlideList[pptDesinIndex].Layouts[pptLayoutIndex]);

                var createMaster = new List<Shape>();
                for (var i = 0; i < slide.CustomLayout.Shapes.Count; ++i)
                {
                    if (slide.CustomLayout.Shapes[i].SpecialType == SolvanexSpecialShapeType.SlideNumber)
                    {
                        createMaster.Add(slide.CustomLayout.Shapes[i]);
                    }
                }
                if (createMaster.Count > 0)
                {
                    // フッターだけ再取得
                    slide.CustomLayout.Id = slidePresentLayoutId.ToString(System.Globalization.CultureInfo.InvariantCulture) + @"_footer_" + slideId.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    Microsoft.Office.Interop.PowerPoint.Shapes parentShape = presentation.Designs[slidePresentDesignId].SlideMaster.CustomLayouts[slidePresentLayoutId].Shapes;
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in parentShape)
                    {
                        try
                        {
                            // IDが一致するか調べる
                            string cshapeid = shape.Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            int cind = createMaster.FindIndex(s => s.Id == cshapeid);
                            if (cind != -1)
                            {
                                // フッターである
                                string imgfilePath = Path.Combine(imageDirectoryPath, string.Format("{0}_{1}_{2}.png", slidePresentDesignId, slidePresentLayoutId, slideId, shape.Id));
                                var solvanexShape = MakeSolvanexShapeFromPPShape(presentation, parentShape, shape, slideId, imgfilePath, slideSizeF, shapeScaleParameter);
                                int inindex = slide.CustomLayout.Shapes.IndexOf(createMaster[cind]);
                                slide.CustomLayout.Shapes[inindex] = solvanexShape;
                            }
                        }
                        catch
                        { }
                    }
                }
            }
            else
            {
                if (Log.Logger.IsDebugEnabled)
                {
                    Log.Logger.Debug("デザイン34");
                }
                // レイアウト3-2
                bool lmasterOption = (presentation.Designs[slidePresentDesignId].SlideMaster.CustomLayouts[slidePresentLayoutId].DisplayMasterShapes == Microsoft.Office.Core.MsoTriState.msoTrue) ? true : false;
                Slide presentLayout = new Slide() { Id = slidePresentLayoutId.ToString(), DisplayMasterShapes = lmasterOption };

                // Without a design cache the key is just the prefix "dpptget_". Otherwise it is
                // the prefix plus the file name the cache gives for this layout id.
                string targetLayoutKey = (designCashe != null) ? designCashe.GetLayoutFileName(slidePresentLayoutId) : string.Empty;
                targetLayoutKey = @"dpptget_" + targetLayoutKey;

                Microsoft.Office.Interop.PowerPoint.Shapes parentShape = presentation.Designs[slidePresentDesignId].SlideMaster.CustomLayouts[slidePresentLayoutId].Shapes;
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in parentShape)
                {
                    try
                    {
                        // 表示されているか
                        if (shape.Visible != Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            continue;
                        }

                        // 特定の図形は入れない
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                        {
                            continue;
                        }
                    }
                    catch
                    {
                        continue;
                    }

                    SlideDocument layoutCashe = null;
                    string tagUse = null;

                    // XMLキャッシュに レイアウトのIDを持っているかを確認

                    try
                    { layoutCashe = solvanexCache[targetLayoutKey]; }
                    catch
                    { }

                    if (layoutCashe == null // XMLキャッシュなし
                        || layoutCashe.HasTextShape((ulong)shape.Id)) // XMLキャッシュがあるなら、Layout情報にあるかを確認
                    {
                        tagUse = GetDesinPlaceHolderStringFromShape(shape, slideId); // プレゼンタグがあるかを確認
                    }
                    if (Log.Logger.IsDebugEnabled)
                    {
                        Log.Logger.Debug("デザイン3-1-2");
                    }

                    // Example file name for design 2, layout 4, shape 9: "2_4_9.png".
                    string imgfilePath = Path.Combine(imageDirectoryPath, string.Format("{0}_{1}_{2}.png", slidePresentDesignId, slidePresentLayoutId, shape.Id));
                    var solvanexShape = CreateSolvanexShapeFromPPShape(presentation, parentShape, shape, imgfilePath, slideSizeF, shapeScaleParameter);
                    if (tagUse != null)
                    {
                        solvanexShape.SpecialType = SolvanexSpecialShapeType.SlideNumber;
                        SetTextArea(shape, tagUse);
                    }

                    // 再設定により非表示に戻っている場合も存在、明示的にオフ
                    shape.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;

                    if (VectorOutput)
                    {
                        _vectorHideShapes.Add(shape); // copy済みなので、出力後復帰
                    }
                    else
                    {
                        presentLayout.Shapes.Add(solvanexShape);
                    }
                }

                slide.CustomLayout = new Slide();
                slide.CustomLayout.Copy(presentLayout);
                // Stored so that later slides with this design and layout take the cached branch.
                pptDesignSolvanexSlideList[pptDesinIndex].Layouts[pptLayoutIndex] = presentLayout;

                if (Log.Logger.IsDebugEnabled)
                {
                    Log.Logger.Debug("レイアウト4-2 shapeCount=");
                }
                // レイアウトここまで3-2

            }

            if (Log.Logger.IsDebugEnabled)
            {
                Log.Logger.Debug("parseDesignAndLayoutData 終了");
            }

        }

        /// <summary>
        /// Re-exports a single master or layout shape for one slide. It puts this slide's number
        /// into the text, makes the shape visible for the export, marks the result SlideNumber and
        /// hides the shape again. When the token was found, the token text is written back.
        /// </summary>
        private static Shape MakeSolvanexShapeFromPPShape(Microsoft.Office.Interop.PowerPoint.Presentation presentation, Microsoft.Office.Interop.PowerPoint.Shapes parentShape, Microsoft.Office.Interop.PowerPoint.Shape shape, int slideId, string imgfilePath, SizeF slideSizeF, float shapeScaleParameter)
        {
            var tagUse = GetDesinPlaceHolderStringFromShape(shape, slideId); // プレゼンタグがあるかを確認
            // Needed because ConvertSlideToXml left the shape hidden after its first export.
            shape.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;

            var solvanexShape = CreateSolvanexShapeFromPPShape(presentation, parentShape, shape, imgfilePath, slideSizeF, shapeScaleParameter);
            solvanexShape.SpecialType = SolvanexSpecialShapeType.SlideNumber;

            // 再設定により非表示に戻っている場合も存在、明示的にオフ
            shape.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;

            if (tagUse != null)
            {
                solvanexShape.SpecialType = SolvanexSpecialShapeType.SlideNumber;
                SetTextArea(shape, tagUse);
            }

            return solvanexShape;
        }

        /// <summary>
        /// Exports the shape through ExportShapeImage and builds an Image-type model shape. The
        /// returned rectangle is copied into both the shape and its Image, so a failed export
        /// yields a 0×0 box at the origin. The hyperlink is copied as well.
        /// </summary>
        private static Shape CreateSolvanexShapeFromPPShape(Microsoft.Office.Interop.PowerPoint.Presentation presentation, Microsoft.Office.Interop.PowerPoint.Shapes parentShape, Microsoft.Office.Interop.PowerPoint.Shape shape, string imgfilePath, SizeF slideSizeF, float shapeScaleParameter)
        {
            RectangleF shapeRectangle = new RectangleF();

            ExportShapeImage(parentShape, shape, imgfilePath, slideSizeF, shapeScaleParameter, out shapeRectangle);

            var solvanexShape = new Shape();
            solvanexShape.Id = shape.Id.ToString();
            solvanexShape.Name = shape.Name;
            solvanexShape.Left = shapeRectangle.Left;
            solvanexShape.Top = shapeRectangle.Top;
            solvanexShape.Width = shapeRectangle.Width;
            solvanexShape.Height = shapeRectangle.Height;
            solvanexShape.Type = ShapeType.Image;
            solvanexShape.Image = new ZendaVik.TelneRex.Image();
            solvanexShape.Image.FileName = imgfilePath;
            solvanexShape.Image.Left = shapeRectangle.Left;
            solvanexShape.Image.Top = shapeRectangle.Top;
            solvanexShape.Image.Width = shapeRectangle.Width;
            solvanexShape.Image.Height = shapeRectangle.Height;
            CreateHyperLink(presentation, shape, solvanexShape);

            return solvanexShape;
        }

        /// <summary>
        /// Reads the shape's mouse-click action. "Last slide viewed" becomes "previous"; otherwise
        /// the hyperlink address is used. A non-empty sub-address appends ":Slide" and the index
        /// that GetSlideIndexFromSubAddress returns. Example: empty address with index 3 gives
        /// ":Slide3". Any exception is swallowed, leaving whatever was set so far.
        /// </summary>
        private static void CreateHyperLink(Microsoft.Office.Interop.PowerPoint.Presentation presentation, Microsoft.Office.Interop.PowerPoint.Shape shape, Shape solvanexShape)
        {
            try
            {
                string Target = @"";
                string SubTarget = @"";
                var ActionSets = shape.ActionSettings;
                if (ActionSets != null)
                {
                    var ActionSet = ActionSets[Microsoft.Office.Interop.PowerPoint.PpMouseActivation.ppMouseClick];
                    if (ActionSet.Action == Microsoft.Office.Interop.PowerPoint.PpActionType.ppActionLastSlideViewed)
                    {
                        Target = @"previous";
                    }
                    else
                    {
                        var Hyperlink = ActionSet.Hyperlink;
                        Target = Hyperlink.Address;
                        SubTarget = Hyperlink.SubAddress;

                        int ii1 = System.Runtime.InteropServices.Marshal.ReleaseComObject(Hyperlink);
                    }

                    int ii3 = System.Runtime.InteropServices.Marshal.ReleaseComObject(ActionSet);
                    int ii4 = System.Runtime.InteropServices.Marshal.ReleaseComObject(ActionSets);
                }

                solvanexShape.HyperLink = Target;
                if (!string.IsNullOrEmpty(SubTarget))
                {
                    int indexNo = ZendaVik.PowerPointToNordaVanXmlConverter.PowerPointHandler.GetSlideIndexFromSubAddress(SubTarget, presentation);
                    solvanexShape.HyperLink = solvanexShape.HyperLink + @":Slide" + indexNo.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the shape's text only when it contains "SlideNumber", and null otherwise. As a
        /// side effect it writes the text with the token replaced into the shape. Example: "Page
        /// SlideNumber" with position 5 shows "Page 5" and returns "Page SlideNumber".
        /// </summary>
        private static string GetDesinPlaceHolderStringFromShape(Microsoft.Office.Interop.PowerPoint.Shape shape, int slidePosition)
        {
            string tagUse = GetTextAreaFromShape(shape);
            if ((tagUse == null) || (!tagUse.Contains(@"SlideNumber")))
            {
                // タグは使っていない
                tagUse = null;
            }

            if (!string.IsNullOrEmpty(tagUse))
            {
                string settingFooterString = tagUse.Replace(@"SlideNumber", slidePosition.ToString(System.Globalization.CultureInfo.InvariantCulture));
                SetTextArea(shape, settingFooterString); // プレゼン実体に登録を実行し、スライド番号を表示させる
            }

            return tagUse;
        }

        /// <summary>
        /// Does nothing when the shape has no text frame.
        /// </summary>
        private static void SetTextArea(Microsoft.Office.Interop.PowerPoint.Shape shape, string strSetText)
        {
            if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                var textFrame = shape.TextFrame;
                var textRange = textFrame.TextRange;
                textRange.Text = strSetText;
                int ii1 = System.Runtime.InteropServices.Marshal.ReleaseComObject(textRange);
                int ii2 = System.Runtime.InteropServices.Marshal.ReleaseComObject(textFrame);
            }
        }

        /// <summary>
        /// Returns null when the shape has no text frame or the frame holds no text.
        /// </summary>
        private static string GetTextAreaFromShape(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            string tagUse = null;
            if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                var textFrame = shape.TextFrame;
                if (textFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    var textRange = textFrame.TextRange;
                    tagUse = textRange.Text;
                    int ii1 = System.Runtime.InteropServices.Marshal.ReleaseComObject(textRange);
                    int ii2 = System.Runtime.InteropServices.Marshal.ReleaseComObject(textFrame);
                }
            }

            return tagUse;
        }

        /// <summary>
        /// Returns the Shapes of the master of design designIndex when layoutIndex is below 1, and
        /// otherwise those of that custom layout; both indices are 1-based. The intermediate COM
        /// objects are released here, and the caller receives the returned Shapes collection.
        /// </summary>
        internal static Microsoft.Office.Interop.PowerPoint.Shapes GetTargetShapes(Microsoft.Office.Interop.PowerPoint.Presentation presentation, short designIndex, short layoutIndex)
        {
            Microsoft.Office.Interop.PowerPoint.Designs Designs = presentation.Designs;

            Microsoft.Office.Interop.PowerPoint.Shapes parentShape = null;
            Microsoft.Office.Interop.PowerPoint.Design staffdich = Designs[designIndex];
            Microsoft.Office.Interop.PowerPoint.Master PowerPointMaster = staffdich.SlideMaster;
            if (layoutIndex < 1)
            {
                parentShape = PowerPointMaster.Shapes;
            }
            else
            {
                Microsoft.Office.Interop.PowerPoint.CustomLayouts Layouts = PowerPointMaster.CustomLayouts;
                var layout = Layouts[layoutIndex];
                parentShape = layout.Shapes; // Layout情報も出力するように変更
                int ii1 = System.Runtime.InteropServices.Marshal.ReleaseComObject(layout);
                int ii2 = System.Runtime.InteropServices.Marshal.ReleaseComObject(Layouts);
            }
            int i1 = System.Runtime.InteropServices.Marshal.ReleaseComObject(PowerPointMaster);
            int i2 = System.Runtime.InteropServices.Marshal.ReleaseComObject(staffdich);
            int i3 = System.Runtime.InteropServices.Marshal.ReleaseComObject(Designs);

            return parentShape;
        }
    }
}
