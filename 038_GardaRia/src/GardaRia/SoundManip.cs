using System;
using System.Runtime.InteropServices;

namespace GardaRia
{
	/// <summary>
	/// This class contains all of the functions needed to record and save a WAV file for voiceovers.
	/// </summary>
	public class SoundManip
	{
		public void StartRecording()
		{
			// Variables for the type, file size etc.
			int nWav_BitsPerSample = 16;
			int nWAV_Channels = 1;
			int nWAV_SamplesPerSecond = 24000;
			int nWAV_AvgBytesPerSec = (nWav_BitsPerSample * nWAV_Channels * nWAV_SamplesPerSecond) / 8;
			int nWAV_BlockAlign = (nWav_BitsPerSample * nWAV_Channels) / 8;

			// open a new wave audio device
			mciSendString("open new Type waveaudio Alias recsound", "", 0, 0);

			//Convert to uncompressed 
			string sMciCommand = "set recsound time format ms";
			sMciCommand += " bitspersample " + nWav_BitsPerSample;
			sMciCommand += " channels " + nWAV_Channels;
			sMciCommand += " samplespersec " + nWAV_SamplesPerSecond;
			sMciCommand += " bytespersec " + nWAV_AvgBytesPerSec;
			sMciCommand += " alignment " + nWAV_BlockAlign;

			// Convert to uncompressed WAV.
			mciSendString(sMciCommand, "", 0, 0);

			// Start Recording
			mciSendString("record recsound", "", 0, 0);
		}

		public void PauseRecording()
		{
			mciSendString("pause recsound", "", 0, 0);
		}

		public void ResumeRecording()
		{
			mciSendString("resume recsound", "", 0, 0);
		}

		/// <summary>
		/// Saves the sound file as a WAV file.
		/// </summary>
		/// <param name="sRecordFile">The name of the file to save.</param>
		public void SaveRecording(string sRecordFile)
		{
			// Save recording and stop.
			mciSendString("save recsound \"" + sRecordFile + "\"", "", 0, 0);
			mciSendString("close recsound ", "", 0, 0);

			Microsoft.VisualBasic.Devices.Computer cmp = new Microsoft.VisualBasic.Devices.Computer();
			cmp.Audio.Stop();
		}

		/// <summary>
		/// Sends a command to the Windows API to record then open/save the file.
		/// </summary>
		[DllImport("winmm.dll", EntryPoint = "mciSendStringA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern int mciSendString(
			string lpstrCommand,
			string lpstrReturnString,
			int uReturnLength,
			int hwndCallback
		);
	}
}
