/*
 * Wraps SWFScout's SWF2EXE to turn a SWF file into an executable, optionally with a chosen
 * standalone Flash Player file.
 */
using SWFScout;
using System.Drawing.Imaging;
namespace ZendaVik.FlashLib.FlashConverter {
	public class Flash
	{
		public static void SavAsExe(string srcSWFFileName,string destExeFileName)
		{
			SWFScout.SWF2EXE swfObj =new SWF2EXE();
			swfObj.ConvertSWF2EXE(srcSWFFileName,destExeFileName);
		}

		public static void SavAsExe(string srcSWFFileName,string destExeFileName,string flashPlayerPath)
		{
			SWFScout.SWF2EXE swfObj = new SWF2EXE();
			// The player path is set before ConvertSWF2EXE runs so that it applies to this
			// conversion.
			swfObj.SAFlashPlayerFileName=flashPlayerPath;
			swfObj.ConvertSWF2EXE(srcSWFFileName,destExeFileName);
		}
	}
}
