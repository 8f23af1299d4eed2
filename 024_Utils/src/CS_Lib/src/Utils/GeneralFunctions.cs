using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace ZendaVik.Utils.GeneralFunctions
{
	/// <summary>
	/// Validation functions.
	/// </summary>

	public class Validations 
	{
        public string moduleName = "";
        public string functionName = "";
		
        public Validations()
		{	
		}

		/// <summary>
		/// Generic IsNull that throws an application error.
		/// </summary>
		/// <param name="objectToBeChecked">Any object to be checked for its null status.</param>
		public void IsNull( object objectToBeChecked )
		{
			string applicationErrorMessage = moduleName + ":" + functionName + ":";
			if ( objectToBeChecked == null )
				throw new System.ApplicationException( (applicationErrorMessage + objectToBeChecked) + " is null." );
		}

	}

	/// <summary>
	/// Class for keeping all general functions.
	/// </summary>
	/// 
	public class GeneralFunctions
	{
		public GeneralFunctions() //Constructor
		{
		}

		/// <summary>
		/// Take whole filename and remove file name to retain only path.
		/// </summary>
		/// <param name="pathValue">Whole file name</param>
		public static void GetPath( ref string pathValue ) //Get only path removing the file name
		{
			int i = pathValue.LastIndexOf( '\\' );

			if ( -1 != i )
				pathValue = pathValue.Substring( 0, i );
			else 
				throw new System.ApplicationException( "GeneralFunctions:GetPath:No backslash found." );
		}

		/// <summary>
		/// Take whole filename and remove file name to retain only path.
		/// </summary>
		/// <param name="pathValue">Whole file name</param>
		/// <param name="character">Character to be scanned for in the string.</param>
		public static void  GetPath( ref string pathValue,  ref char character) //Get only path removing the file name
		{
			int i = pathValue.LastIndexOf( character );

			if ( -1 != i )
				pathValue = pathValue.Substring( 0, i );
			else 
				throw new System.ApplicationException("No backslash found.");
		}

		/// <summary>
		/// Append a "\" if necessary to the directory path.
		/// </summary>
		/// <param name="stringValue">Path of the directory.</param>
		public static void AppendSlashIfNecessary( ref string stringValue ) 
		{
			if ( !(stringValue.EndsWith( "\\" ) || stringValue.EndsWith( Path.DirectorySeparatorChar.ToString() )) )
				stringValue = stringValue + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// Checks whether a file exists or not?
		/// </summary>
		/// <param name="fileNameWithFullPath">Pass the full filename, with path. Should not be an empty string.</param>
		/// <returns>True if exists, else false</returns>
		public static bool IsThisFileExists( string fileNameWithFullPath )
		{
			System.IO.FileInfo fileInfo = new System.IO.FileInfo( fileNameWithFullPath );
			return fileInfo.Exists;
		}

		/// <summary>
		/// Get this EXE's path.
		/// </summary>
		/// <returns>Path as a string</returns>
		public static string GetThisEXEsPath()
		{
			string ThisExePath = System.IO.Path.GetDirectoryName( System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName );
			return ThisExePath;
		}

		/// <summary>
		/// Run the EXE either in hidden or unhidden mode.
		/// </summary>
		/// <param name="exeFilePath">Full path of the EXE file.</param>
		/// <param name="runHidden">If true, hides the execution of the EXE file.</param>
		public static void RunEXE( string exeFilePath, bool runHidden )
		{
			ProcessStartInfo ProcessStartInformation = new ProcessStartInfo();

			//If hidden value requested then hide it, otherwise not. This is useful especially to run DOS stuff.
			if ( runHidden )
			{
				ProcessStartInformation.WindowStyle =  System.Diagnostics.ProcessWindowStyle.Hidden;
			}

			ProcessStartInformation.UseShellExecute = true; 
			ProcessStartInformation.FileName = "\"" + exeFilePath + "\"";
			Process.Start(ProcessStartInformation); 
		}

		/// <summary>
		/// Get only filename without path.
		/// </summary>
		/// <param name="fileNameWithPath">Get only filename without path.</param>
		/// <returns>File name without path</returns>
		public static string GetFileNameOnly( string fileNameWithPath )
		{
			string fileNameOnly;
			int start = fileNameWithPath.LastIndexOfAny( new char[] { '\\', '/' } );
			fileNameOnly = fileNameWithPath.Substring( start + 1 );	
			return fileNameOnly;			
		}

		/// <summary>
		/// Get the file's size.
		/// </summary> 
		/// <param name="fileName">File name with path</param>
		/// <returns>size in bytes</returns>
		public static long  GetFileSize( string fileName )
		{
			long fileSizeInBytes = 0;
			if ( System.IO.File.Exists( fileName ) == true )
			{
				FileInfo Info = new FileInfo( fileName );
				fileSizeInBytes = Info.Length;			
			}
			return fileSizeInBytes;
		}

		/// <summary>
		/// Get this folder's total size.
		/// </summary>
		/// <param name="folderPath">Get this folder's path and get the total size of its files.</param>
		/// <returns>Total size in bytes.</returns>
		public static long GetFolderSize( string folderPath )
		{
			long numOfBytes = 0;
			if ( Directory.Exists( folderPath ) )
			{
				DirectoryInfo currentDir = new DirectoryInfo( folderPath );
				FileInfo[] AllFiles = currentDir.GetFiles();

				foreach ( FileInfo EachFile in AllFiles )
				{
					numOfBytes = numOfBytes + EachFile.Length;
				}
			}

			return numOfBytes;
		}
		/// <summary>
		/// Get filename without path and extension.
		/// </summary>
		/// <param name="fileName">Filename with or without path.</param>
		/// <returns>Extracted the filename</returns>
		public static string GetFileNameOnlyWithoutExt( string fileName )
		{
			string fileNameNoExtensionOrPath = "";
			int start = 0, size = 0;

			//Find filename without path... cut out the beginning.
			start = fileName.LastIndexOf( "\\" );
			if ( start < 0 ) start = 0;  else ++start;

			//Find posn pointer of ".".. to cut out the tail.
			size = fileName.LastIndexOf( "." );
			if ( size > 0 && size >= start ) //If it exists then take it out.
				fileNameNoExtensionOrPath =  fileName.Substring( start, ( size - start ) );
			// Do not use else... if the string does not include extension, string cannot be cut.. length might crash the function.
			return fileNameNoExtensionOrPath;
		}

	}

}
