/*
 * Calls the SWFScout library to turn EMF files and FLV video into SWF files, to turn SWF into EXE,
 * and to read a SWF's header values into SWFInfo. Each movie-building method creates its own
 * FlashMovieClass, initialises it, calls BeginMovie, adds content, calls EndMovie, and only then
 * saves to disk. No library object is kept between calls.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using ZendaVik.Utils.GeneralFunctions;
using SWFScout;





namespace ZendaVik.FlashLib.SwfScoutSupporter
{
	/// <summary>
	/// Plain holder filled by GetSWFInfo. SystemCord stores the library's coordinate-system value
	/// cast to int.
	/// </summary>
	public class SWFInfo
	{
		public int			version;
		public float		FPS;
		public int			XMin;
		public int			XMax;
		public int			YMin;
		public int			YMax;
		public int			FramesCount;
		public int			SystemCord;
	}
	public class SWFScoutLibSupporter
	{

		public void ConvertAllEMFtoSWFInThisFolder(string folderPath, float reducedPercent, float frameRate, byte version)
		{
			// Only "*.emf" files directly in folderPath are picked up. The bool result of each
			// conversion is ignored, so a failed file does not stop the rest.
			string[] files=System.IO.Directory.GetFiles(folderPath,"*.emf");
			
			foreach(string fileName in files)
			{
				ConvertThisEMFToSWF(fileName,reducedPercent,frameRate,version);
			}			
		}

		/// <summary>
		/// Returns true only after SaveToFile completes. Any exception on the way is caught and
		/// turned into false.
		/// </summary>
		public bool ConvertThisEMFToSWF(string emfFileNameWithPath, float reducedPercent, float frameRate, byte version)
		{
			bool result=false;
			// The movie size is fixed at 200 by 200 in SWFSystemCoord.scTwips units, whatever the
			// size of the EMF.
			int movieWidth=200; int movieHeight=200;
			
			string swfFileName="";
			string filePathWithoutFileName="";
			
			try
			{
				// The output name is built from the folder GetPath leaves in swfFileName, a slash
				// if needed, and the name from GetFileNameOnlyWithoutExt, with ".swf" appended, so
				// the SWF lands beside its source.
				swfFileName=emfFileNameWithPath;
				filePathWithoutFileName=GeneralFunctions.GetFileNameOnlyWithoutExt(emfFileNameWithPath);
				GeneralFunctions.GetPath(ref swfFileName);
				GeneralFunctions.AppendSlashIfNecessary(ref swfFileName);
				swfFileName+=filePathWithoutFileName+".swf";
				

				SWFScout.FlashMovie flashConverter=new FlashMovieClass(); 
				flashConverter.InitLibrary("licensee@example.com","XXXX-XXXX-XXXX-XXXX-XXX");
				flashConverter.BeginMovie(0,0,movieWidth,movieHeight,SWFSystemCoord.scTwips,frameRate,version); 
					
				flashConverter.Compressed=true;
				flashConverter.SetBackgroundColor(255,255,255);

				flashConverter.HDC_HighQuality=true;
				flashConverter.HDC_HighQuality_UseBuffer=true;
				flashConverter.HDC_AutoEmbeddedFonts=true;
				
				// reducedPercent is used as both the horizontal and the vertical scale, so the
				// drawing keeps its aspect ratio.
				flashConverter.PlayMetaFileToHDC(emfFileNameWithPath,0,0,reducedPercent,reducedPercent);
				flashConverter.PlaceFromHDC(0);

				flashConverter.PLACE_Name="Shape";
				flashConverter.PLACE_SetTranslate(0,0);

				flashConverter.EndMovie();
				flashConverter.SaveToFile(swfFileName);
				result=true;
			}
			catch(Exception)
			{
				result=false;
			}
			return result;
		}
		#region SWF to EXE Conversion
		public static void SavAsExe(string srcSWFFileName,string destExeFileName)
		{
			SWFScout.SWF2EXE swfObj =new SWF2EXE();
			swfObj.ConvertSWF2EXE(srcSWFFileName,destExeFileName);
		}

		public static void SavAsExe(string srcSWFFileName,string destExeFileName,string flashPlayerPath)
		{
			SWFScout.SWF2EXE swfObj = new SWF2EXE();
			swfObj.SAFlashPlayerFileName=flashPlayerPath;
			swfObj.ConvertSWF2EXE(srcSWFFileName,destExeFileName);
		}
		#endregion

		#region SWF Info Retriever
		
		/// <summary>
		/// Nothing here catches exceptions, so a failure in LoadFile reaches the caller.
		/// </summary>
		public static SWFInfo GetSWFInfo(string swfFile)
		{
			SWFInfo info=new SWFInfo();
			SWFScout.SWFFileInfo swfFileInfo=new SWFFileInfoClass();
			
			swfFileInfo.LoadFile(swfFile);

			info.FPS=swfFileInfo.FPS;
			info.FramesCount=swfFileInfo.FramesCount;
			info.SystemCord=(int)swfFileInfo.SystemCoord;
			info.version=swfFileInfo.Version;
			info.XMax=swfFileInfo.XMax;
			info.XMin=swfFileInfo.XMin;
			info.YMax=swfFileInfo.YMax;
			info.YMin=swfFileInfo.YMin;

			return info;

		}
		#endregion

		#region FLV to SWF Conversion procs

		/// <summary>
		/// Starts the movie at 12 fps and version 6, then replaces the frame rate with the video's
		/// own. ShowFrame with VIDEO_FrameCount shows as many frames as the clip has. The method
		/// returns 0 whenever it reaches the end, and exceptions are not caught.
		/// </summary>
		public static int ConvertFLVtoSWF(string sFLVFilePath_in, string sSWFFilePath_in, int iMovieWidth_in, int iMovieHeight_in)
		{

			SWFScout.FlashMovie flashConverter = new FlashMovieClass();
			
			flashConverter.InitLibrary("licensee@example.com","XXXX-XXXX-XXXX-XXXX-XXX");
			flashConverter.BeginMovie(0,0,iMovieWidth_in,iMovieHeight_in,SWFSystemCoord.scTwips,12,6); //vers 6
            
			flashConverter.Compressed=true;

			int VType;
			VType=flashConverter.AddVideoFromFileName(sFLVFilePath_in);

			flashConverter.FramesPerSecond = flashConverter.VIDEO_FramesPerSecond;
			// The video is placed at CurrentMaxDepth, the depth value the library reports at this
			// point, and translated to the origin.
			flashConverter.PlaceVideo(VType,flashConverter.CurrentMaxDepth);
			flashConverter.PLACE_SetTranslate(0,0);
			flashConverter.ShowFrame(flashConverter.VIDEO_FrameCount);
			flashConverter.EndMovie();
            
			flashConverter.SaveToFile(sSWFFilePath_in );

			return 0;
		}

        
		#endregion

	}


}
