// Stands in for the maker's native COM server ATL_PPTXAutomation (PowerPoint 2007+ automation): Common, SlideMgmt, ShapeMgmt,
// ShapeMgmt1, working on the PowerPoint stand-in; ShapeMgmt shares ATL_PPTAutomation's shape answers.
using System;
using Microsoft.Office.Core;
using PP = Microsoft.Office.Interop.PowerPoint;

namespace ATL_PPTXAutomation
{
    public class CommonClass : Common
    {
        readonly ATL_PPTAutomation.Host host = new ATL_PPTAutomation.Host();
        public void StartAutomation() { PP.Application a = ATL_PPTAutomation.Host.App; }
        public void AttachPresentation(string path) { host.Attach(path); }
        public void DetachPresentation() { host.Pres = null; }
        public void SaveCopyAsPPTX(string path) { host.P.SaveCopyAs(path); }
    }

    public class SlideMgmtClass : SlideMgmt
    {
        readonly ATL_PPTAutomation.Host host = new ATL_PPTAutomation.Host();
        public void StartAutomation() { PP.Application a = ATL_PPTAutomation.Host.App; }
        public void AttachPresentation(string path) { host.Attach(path); }
        public void DetachPresentation() { host.Pres = null; }
        public short CurrentSlide { get; set; } = 1;
        public short CustomLayoutIndex { get { return (short)host.Slide(CurrentSlide).CustomLayout.Index; } }
    }

    public class ShapeMgmtClass : ATL_PPTAutomation.ShapeMgmtClass, ShapeMgmt, ShapeMgmt1
    {
        short design, layout;
        public short SaveFinalImageAsPng { get; set; }
        public int IsWordArt { get { return S.Type == MsoShapeType.msoTextEffect ? 1 : 0; } }
        // Text the stand-in's plain layout cannot place: WordArt and text not running left to right.
        public int HasSOLVANEXUnhandledText { get { return HasText != 0 && (IsWordArt == 1 || TextFrameOrientation != 1) ? 1 : 0; } }
        public void SaveTextAsPNG(int w, int h, int iSaveType) { SaveShapeAsPNG(w, h); }
        public void SetCurrentMaster(short designIndex, short layoutIndex) { design = designIndex; layout = layoutIndex; SetCurrentMaster((int)designIndex, layoutIndex); }
        public void GetCurrentMaster(out short designIndex, out short layoutIndex) { designIndex = design; layoutIndex = layout; }
        public void CalcBulletAndTextLeftDifference(out float pVal) { GetBulletInfo(CurrentParagraph); pVal = get_CharacterLeftOnParaLineWord(1) - BulletLeft; }
        int IShapeMgmt3.this[int i] { get { return 0; } }
        int IShapeMgmt4.this[int i] { get { return 0; } }
        /// <summary>
        /// Double strikethrough and character spacing, like the group strikethrough and spacing
        /// answers below, are fixed at 0 whatever the text holds, while PowerPoint 2007 and later
        /// expose both through Font2.
        /// </summary>
        public int get_CharacterFontDoubleStrikethroughStatus(int i) { return 0; }
        public int get_CharacterFontSpacing(int i) { return 0; }
        public void GetGroupFontStrikethroughStatusHavingSameFormatInTheLine(int g, out int status) { status = 0; }
        public void GetGroupFontDoubleStrikethroughStatusHavingSameFormatInTheLine(int g, out int status) { status = 0; }
        public void GetGroupFontSpacingHavingSameFormatInTheLine(int g, out int spacing) { spacing = 0; }
        public void GetGroupFontShadowDetailsHavingSameFormatInTheLine(int line, int g, out float transparency, out int size, out int blur, out float offsetX, out float offsetY, out int color)
        { GetGroupFontShadowDetailsHavingSameFormatInTheLine2007(g, out transparency, out size, out blur, out offsetX, out offsetY, out color); }
        public void GetCharacterFontShadowDetailsOnParaLineWord(int c, out float transparency, out int size, out int blur, out float offsetX, out float offsetY, out int color)
        { GetCharacterFontShadowDetailsOnParaLineWord2007(c, out transparency, out size, out blur, out offsetX, out offsetY, out color); }
    }

    public class ShapeMgmt1Class : ShapeMgmtClass { }
}
