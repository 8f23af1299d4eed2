/*
 * Breaks a PowerPoint group shape into separately exported PNG images so that each part can be
 * animated on its own. Split produces one base image with every group item hidden, plus one image
 * per group item with only that item visible. Each image is paired with a copy of the SOLVANEX
 * Shape whose Id and Image.FileName point at the new file. All hiding is done on temporary
 * duplicates of the PowerPoint shape, which are deleted after export. GetDiagramSplitType reads
 * the slide's animation effects to decide whether splitting happens at all.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using ZendaVik.TelneRex;
    using AnimationConversion;
    using PPT = Microsoft.Office.Interop.PowerPoint;

    /// <summary>
    /// This class converted a Diagram into smaller shps for animation.
    /// </summary>
    public class DiagramHandler
    {
        /// <summary>
        /// Split the diagram
        /// </summary>
        /// <param name="pptShape">Diagram.</param>
        /// <param name="shp">SOLVANEX shape.</param>
        /// <param name="diagramSplitType">Diagram split type.</param>
        /// <param name="type">Diagram element type.</param>
        /// <returns>shapes.</returns>
        public static List<Shape> Split(PPT.Shape pptShape, Shape shp, DiagramSplitType diagramSplitType, string type = "dg")
        {
            var splitShapes = new List<Shape>();

            // With no split, the caller gets an empty list, not even the base shape.
            if (diagramSplitType == DiagramSplitType.Non)
            {
                return splitShapes;
            }
            // New file names join the original folder, the original file name, the new Id and the
            // original extension. For example, "s5.png" with Id "s5" and type "dg" gives
            // "s5s5dgbse.png" in the same folder.
            string dir = Path.GetDirectoryName(shp.Image.FileName);
            string shpFileName = Path.GetFileNameWithoutExtension(shp.Image.FileName);
            string extension = Path.GetExtension(shp.Image.FileName);
            // Duplicate returns a shape range; [1] is its one-based first item.
            PPT.Shape baseShape = pptShape.Duplicate()[1];
            // Round-tripping through XML yields a separate Shape object, so changing its Id and
            // FileName does not change shp.
            Shape baseSolvanexShape = Shape.FromXmlString(shp.ToXmlString());
            baseSolvanexShape.Id = shp.Id + type + "bse";
            string baseFileName = Path.Combine(dir, shpFileName + baseSolvanexShape.Id + extension);
            // The second export below writes to the same path, so the file ends up holding the
            // image taken after the items are hidden.
            baseShape.Export(baseFileName, PPT.PpShapeFormat.ppShapeFormatPNG, 0, 0, PPT.PpExportMode.ppRelativeToSlide);
            // Index -1 matches no item because the counter starts at 1, so every item is hidden;
            // outerTransparency false leaves the group's own fill and line as they are.
            SetGroupShapesTransparent(baseShape, -1, false); // make all transparent. 
            baseShape.Export(baseFileName, PPT.PpShapeFormat.ppShapeFormatPNG, 0, 0, PPT.PpExportMode.ppRelativeToSlide);
            // Removes the temporary duplicate so no extra shape stays on the slide.
            baseShape.Delete();

            baseSolvanexShape.Image.FileName = baseFileName;

            splitShapes.Add(baseSolvanexShape);

            var dgmShapeCollection = pptShape.GroupItems;
            // One-based counter that matches the counter in SetGroupShapesTransparent, so item i
            // is the one left visible.
            int i = 1;

            foreach (PPT.Shape dgmShape in dgmShapeCollection)
            {
                System.Threading.Thread.Sleep(10);
                // A fresh duplicate of the whole group is made for each element, because the
                // previous duplicate was deleted.
                PPT.Shape dgmElmShape = pptShape.Duplicate()[1];
                Shape solvanexDgmElmShape = Shape.FromXmlString(shp.ToXmlString());
                // For the third item, the Id is shp.Id, then type, then the table string, then
                // "3".
                solvanexDgmElmShape.Id = shp.Id + type + StringTable.ReadEncodedString(171) + i.ToString();
                string dgmElmFileName = Path.Combine(dir, shpFileName + solvanexDgmElmShape.Id + extension);
                dgmElmShape.Export(dgmElmFileName, PPT.PpShapeFormat.ppShapeFormatPNG, 0, 0, PPT.PpExportMode.ppRelativeToSlide);
                // The default outerTransparency of true also hides the group's own fill and line,
                // leaving only item i in the image.
                SetGroupShapesTransparent(dgmElmShape, i); // make all transparent except the i-th.
                dgmElmShape.Export(dgmElmFileName, PPT.PpShapeFormat.ppShapeFormatPNG, 0, 0, PPT.PpExportMode.ppRelativeToSlide);
                dgmElmShape.Delete();
                solvanexDgmElmShape.Image.FileName = dgmElmFileName;
                splitShapes.Add(solvanexDgmElmShape);
                i++;
            }

            return splitShapes;
        }

        /// <summary>
        /// notTargetIndex is one-based, and the item at that position is left untouched. Each
        /// property change sits in its own try, so a property an item lacks, such as text or 3-D
        /// settings, does not stop the remaining changes.
        /// </summary>
        private static void SetGroupShapesTransparent(PPT.Shape shape, int notTargetIndex, bool outerTransparency = true)
        {
            var dgmShapeCollection = shape.GroupItems;
            int i = 1;
            foreach (PPT.Shape dgmShape in dgmShapeCollection)
            {
                if (notTargetIndex != i)
                {
                    try
                    {
                        try
                        {
                            // The shadow is changed only when its visibility is not explicitly
                            // false.
                            if (dgmShape.Shadow.Visible != Microsoft.Office.Core.MsoTriState.msoFalse)
                            {
                                dgmShape.Shadow.Transparency = 1;
                            }
                        }
                        catch
                        {
                        }

                        try
                        {
                            // The fill is made solid before its transparency is set to 1, which is
                            // fully transparent.
                            dgmShape.Fill.Solid();
                        }
                        catch
                        {
                        }

                        try
                        {
                            dgmShape.Fill.Transparency = 1;
                        }
                        catch
                        {
                        }

                        try
                        {
                            // If the read-back transparency is not 1, the fill is hidden instead.
                            if (dgmShape.Fill.Transparency != 1)
                            {
                                dgmShape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            }
                        }
                        catch
                        {
                        }

                        try
                        {
                            dgmShape.Line.Transparency = 1;
                        }
                        catch
                        {
                        }

                        try
                        {
                            // Same fallback for the outline: if its transparency did not stick,
                            // the line is hidden.
                            if (dgmShape.Line.Transparency != 1)
                            {
                                dgmShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            }
                        }
                        catch
                        {
                        }

                        try
                        {
                            dgmShape.ThreeD.ContourWidth = 0;
                        }
                        catch
                        {
                        }

                        try
                        {
                            // Text fill and text outline are made transparent through TextFrame2
                            // so the item's text disappears too.
                            dgmShape.TextFrame2.TextRange.Font.Fill.Transparency = 1;
                        }
                        catch
                        {
                        }

                        try
                        {
                            dgmShape.TextFrame2.TextRange.Font.Line.Transparency = 1;
                        }
                        catch
                        {
                        }
                    }
                    catch
                    {
                    }
                }

                i++;
            }

            if (outerTransparency)
            {
                SetOuterTransparency(shape);
            }
        }

        /// <summary>
        /// Applies the same fill and line steps to the group shape itself; only the line has a
        /// visibility fallback here.
        /// </summary>
        private static void SetOuterTransparency(PPT.Shape shape)
        {
            try
            {
                shape.Fill.Solid();
            }
            catch
            {
            }

            try
            {
                shape.Fill.Transparency = 1;
            }
            catch
            {
            }

            try
            {
                shape.Line.Transparency = 1;
            }
            catch
            {
            }

            try
            {
                if (shape.Line.Transparency != 1)
                {
                    shape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Get Diagram Split Type.
        /// </summary>
        /// <param name="shapeId">Shape ID.</param>
        /// <param name="animSlide">Slide animation.</param>
        /// <returns>Diagram split type.</returns>
        public static DiagramSplitType GetDiagramSplitType(string shapeId, CustomAnimationXMLReader.Slide animSlide)
        {
            // Searches the main sequence first, then every interactive sequence. The first effect
            // on this shape whose target has type "elem" and non-empty ElmId and DgmElmIndex
            // returns ByElement at once. Effects with a null target are skipped, and if nothing
            // matches the result is Non.
            DiagramSplitType dst = DiagramSplitType.Non;
            foreach (CustomAnimationXMLReader.Effect eff in animSlide.MainSequence)
            {
                if (eff.Shape == shapeId)
                {
                    if (eff.Target != null)
                    {
                        if (eff.Target.Type == "elem")
                        {
                            CustomAnimationXMLReader.Target target = eff.Target;
                            if (!string.IsNullOrEmpty(target.ElmId) && !string.IsNullOrEmpty(target.DgmElmIndex))
                            {
                                dst = DiagramSplitType.ByElement;
                                return dst;
                            }
                        }
                    }
                }
            }

            foreach (CustomAnimationXMLReader.Sequence iseq in animSlide.InteractiveSequence)
            {
                foreach (CustomAnimationXMLReader.Effect eff in iseq)
                {
                    if (eff.Shape == shapeId)
                    {
                        if (eff.Target != null)
                        {
                            if (eff.Target.Type == "elem")
                            {
                                CustomAnimationXMLReader.Target target = eff.Target;
                                if (!string.IsNullOrEmpty(target.ElmId) && !string.IsNullOrEmpty(target.DgmElmIndex))
                                {
                                    dst = DiagramSplitType.ByElement;
                                    return dst;
                                }
                            }
                        }
                    }
                }
            }

            return dst;
        }
    }
}
