/*
 * Drives PowerPoint through COM interop to open a presentation, read its slide size, report its
 * slide count and save it again with embedded fonts, with two boolean properties for settings.
 * OpenPresentation has to run first. It stores the file path in outputFolder and the opened object
 * in presentation, and SavePresentationWithEmbedFont and GetSlidesCount both read those fields.
 * COM wrappers obtained along the way are released explicitly with Marshal.FinalReleaseComObject.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using MSO = Microsoft.Office.Core;
using ZendaVik.Log;


namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public partial class XmlConverter
    {
        /// <summary>
        /// Сохранять образец как картинку
        /// </summary>
        public bool SaveMasterAsImage
        {
            // The getter and setter read and write the isRunning field directly, so anything else
            // touching that field changes this property too.
            get { return isRunning; }
            set { isRunning = value; }
        }

        /// <summary>
        /// Отключить поддержку EMF
        /// </summary>
        public bool DisableEmfExporting
        {
            get { return emfExportDisabled; }
            set { emfExportDisabled = value; }
        }

        /// <summary>
        /// Сохранить презентацию со встроенными шрифтами в том же месте
        /// </summary>
        public void SavePresentationWithEmbedFont()
        {
            try
            {
                logHelper.Logger.Info("SavePresentationWithEmbedFont: saving presentation with embedded fonts");

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("SavePresentationWithEmbedFont: saving presentation with embedded fonts");
                }

                logHelper.Logger.Info("SavePresentationWithEmbedFont: saving presentation with embedded fonts");

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("SavePresentationWithEmbedFont: saving presentation with embedded fonts");
                }

                // Saves over the path held in outputFolder, which OpenPresentation set to the
                // opened file or its read-only copy. The third SaveAs argument asks PowerPoint to
                // embed TrueType fonts. Below version 11 nothing is saved and embedFontsSetting
                // keeps its earlier value.
                if(officeVersion >= 11f) //Office 2003
                {
                    presentation.SaveAs(outputFolder, PowerPoint.PpSaveAsFileType.ppSaveAsDefault, MSO.MsoTriState.msoTrue);
                    
                    embedFontsSetting = true;
                }

                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("SavePresentationWithEmbedFont: presentation saved");
                }
            }            
            catch (Exception ex)
            {
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Debug("SavePresentationWithEmbedFont: Stack Trace: " + ex.StackTrace );
                }

                // Any failure clears the flag and rethrows as XmlConverterEmbedFontException
                // carrying only the original message, so callers can tell that the embedding save
                // did not happen.
                embedFontsSetting = false;
                throw new XmlConverterEmbedFontException(ex.Message);
            }            
        }

        /// <summary>
        /// открыть презентацию
        /// </summary>
        /// <param name="presentationFullPath">путь</param>
        public void OpenPresentation(string presentationFullPath)
        {            
            logHelper.Logger.Info("OpenPresentation: Opening presentation");
            logHelper.Logger.Debug(presentationFullPath);

            // The path is stored before the existence check. A null path leaves outputFolder
            // unchanged, and File.Exists returns false for null, so that case ends in
            // FileNotFoundException.
            if(presentationFullPath!=null) outputFolder = presentationFullPath;

            if (!File.Exists(presentationFullPath))
            {                
                logHelper.Logger.Error("OpenPresentation: FileNotFoundException (identity document path)");                
                throw new FileNotFoundException();
            }
                        
            ConnectToPowerPoint();
            PowerPoint.Presentations presentations = pptApplication.Presentations;

            if (presentations == null)
            {
                throw new ArgumentNullException("Presentations is null");
            }
            else
            {
                logHelper.Logger.Debug("presentations OK");
            }

            try
            {
                // If the plain Open call throws, Open2007 retries the same path with its last
                // argument set to open and repair the file.
                try //Open or Open2007
                {
                    presentation = presentations.Open(outputFolder, MSO.MsoTriState.msoFalse, MSO.MsoTriState.msoFalse,
                        MSO.MsoTriState.msoFalse);
                }
                catch //пробуем открыть 2007 в режиме совместимости OpenXMLPresentation
                {                              
                    presentation = presentations.Open2007(outputFolder, MSO.MsoTriState.msoFalse, MSO.MsoTriState.msoFalse, 
                        MSO.MsoTriState.msoFalse, MSO.MsoTriState.msoTrue);

                    // When the file opened read-only, a copy is saved beside it in Open XML format
                    // under a prefixed name, so a.pptx becomes solvanex_readonly_a.pptx in the
                    // same folder. outputFolder is repointed to that copy, so later saves target
                    // the copy instead of the original.
                    if(presentation.ReadOnly == MSO.MsoTriState.msoTrue)
                    {
                        outputFolder = Path.Combine(Path.GetDirectoryName(outputFolder),"solvanex_readonly_" + Path.GetFileName(outputFolder));
                        presentation.SaveAs(outputFolder, PowerPoint.PpSaveAsFileType.ppSaveAsOpenXMLPresentation, MSO.MsoTriState.msoTrue);
                    }
                }

                SaveRegistryValue(presentations.Count);
                PowerPoint.PageSetup ppPgSetup = presentation.PageSetup;
                // Slide width and height come from PageSetup. The PageSetup and Presentations
                // wrappers are then released at once, so no extra references to them stay alive
                // after a successful open.
                SlideWidth = ppPgSetup.SlideWidth;
                SlideHeight = ppPgSetup.SlideHeight;
                Marshal.FinalReleaseComObject(ppPgSetup);
                ppPgSetup = null;
                Marshal.FinalReleaseComObject(presentations);
                presentations = null;

                logHelper.Logger.Debug("Getting presentation slides");            
            }
            catch (Exception ex)
            {
                // On failure the Presentations collection and the application wrapper are released
                // before the exception is rethrown, so this method holds neither of them
                // afterwards.
                if (presentations != null)
                {
                    Marshal.FinalReleaseComObject(presentations);
                }
                if (pptApplication != null)
                {
                    Marshal.FinalReleaseComObject(pptApplication);
                }
                logHelper.Logger.Debug("OpenPresentation: " + ex.Message);
                logHelper.Logger.Debug("OpenPresentation: " + ex.StackTrace);
                throw ex;
            }
        }

        public int GetSlidesCount()
        {
            // Stays 0 when no presentation has been opened yet, so calling this before
            // OpenPresentation returns zero rather than failing.
            int slidecount = 0;

            if (presentation != null)
            {
                slidecount = presentation.Slides.Count;
            }            
            return slidecount;
        }
    }
}
