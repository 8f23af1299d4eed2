/*
 * Handles charts that animate in parts. GetChartSplitType scans the main sequence and then each
 * interactive sequence for the first effect on the shape that has a target, and maps its BldStep
 * to a split type. Given any type but Non, Split duplicates the chart in PowerPoint and removes
 * gridlines and axis-title text from the copy. It exports the copy as a PNG next to the shape's
 * image and deletes it. It returns the background shape followed by the original.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    using System.Collections.Generic;
    using System.IO;
    using ZendaVik.TelneRex;
    using PPT = Microsoft.Office.Interop.PowerPoint;

    /// <summary>
    /// A chart animated by series or category: its background (the chart without its axes' titles and gridlines)
    /// goes apart from the chart, as DiagramHandler does with diagrams.
    /// </summary>
    public class ChartHandler
    {
        public static List<Shape> Split(PPT.Shape pptShape, Shape shp, ChartSplitType chartSplitType, string type = "ch")
        {
            var splitShapes = new List<Shape>();
            // For Non the list is empty: no duplicate is made and the original shape is not
            // returned either.
            if (chartSplitType == ChartSplitType.Non)
            {
                return splitShapes;
            }

            string dir = Path.GetDirectoryName(shp.Image.FileName);
            string extension = Path.GetExtension(shp.Image.FileName);
            // Duplicate returns a ShapeRange whose index is 1-based; the changes are made on the
            // copy so the original chart keeps its axes.
            PPT.Shape background = pptShape.Duplicate()[1];
            PPT.Axes axes = background.Chart.Axes();
            foreach (PPT.Axis axis in axes)
            {
                axis.HasMajorGridlines = false;
                axis.HasMinorGridlines = false;
                axis.AxisTitle.Caption = string.Empty;
            }

            // The round trip through XML gives a separate model object, so changing its Id and
            // image name leaves shp untouched.
            Shape backgroundShape = Shape.FromXmlString(shp.ToXmlString());
            backgroundShape.Id = shp.Id + type + "bg";
            // With shp.Id "5", type "ch" and image "img5.png", the Id becomes "5chbg" and the file
            // becomes "img55chbg.png" in the same folder.
            backgroundShape.Image.FileName = Path.Combine(dir, Path.GetFileNameWithoutExtension(shp.Image.FileName) + backgroundShape.Id + extension);
            background.Export(backgroundShape.Image.FileName, PPT.PpShapeFormat.ppShapeFormatPNG, 0, 0, PPT.PpExportMode.ppRelativeToSlide);
            // The copy is deleted once exported, so it does not stay on the slide.
            background.Delete();
            splitShapes.Add(backgroundShape);
            // The background comes first so it lies under the chart.
            splitShapes.Add(shp);
            return splitShapes;
        }

        public static ChartSplitType GetChartSplitType(string shapeId, CustomAnimationXMLReader.Slide animSlide)
        {
            var sequences = new List<CustomAnimationXMLReader.Sequence> { animSlide.MainSequence };
            sequences.AddRange(animSlide.InteractiveSequence);
            foreach (CustomAnimationXMLReader.Sequence sequence in sequences)
            {
                foreach (CustomAnimationXMLReader.Effect eff in sequence)
                {
                    // An effect with no target says nothing about building by parts, so it is
                    // skipped.
                    if (eff.Shape != shapeId || eff.Target == null)
                    {
                        continue;
                    }

                    // Any other BldStep value keeps the scan going with the next effect.
                    switch (eff.Target.BldStep)
                    {
                        case "bg": return ChartSplitType.Bg;
                        case "ser": return ChartSplitType.BySeries;
                        case "cat": return ChartSplitType.ByCategory;
                        case "ptInSer": return ChartSplitType.ByElementInSeries;
                        case "ptInCat": return ChartSplitType.ByElementInCategory;
                    }
                }
            }

            return ChartSplitType.Non;
        }
    }
}
