/*
 * Creates and removes a working copy of the quiz layout in a folder under the user's temp path.
 * CreatePQPLayOutAtTemp makes that folder if needed and passes the .dat file through
 * EncryptOrDecript, which writes a .PPT file of the same base name. DeleteTempFolder later removes
 * the whole folder.
 */
using System.IO;

namespace ZendaVik.PowerQuizPoint.Common
{
    public class PqpGneralFunctions
    {
        /// <summary>
        /// XORs only the first two bytes with 0x03 and copies the rest unchanged; since XOR is its
        /// own inverse, the same call both encodes and decodes. The whole file is read into memory.
        /// A file shorter than two bytes makes the index step throw, which surfaces as
        /// PqpGneralFunctionsException.
        /// </summary>
        public static void EncryptOrDecript(string sSourceFileName, string sDestFileName)
        {
            using (FileStream fin = new FileStream(sSourceFileName, FileMode.Open, FileAccess.Read))
            using (FileStream fout = new FileStream(sDestFileName, FileMode.OpenOrCreate, FileAccess.Write))
            {
                byte[] array = new byte[fin.Length];
                try
                {
                    fin.Read(array, 0, (int)fin.Length);
                    array[0] = (byte)(array[0] ^ 0x03);
                    array[1] = (byte)(array[1] ^ 0x03);
                    fout.Write(array, 0, (int)fin.Length);
                }
                catch
                {
                    throw new  PqpGneralFunctionsException("File .dat decription error.");
                }
                finally
                {
                    fin.Close();
                    fout.Close();
                }
            }
        }
        public static void CreatePQPLayOutAtTemp(string sDATFileName)
        {
            try
            {
                string tempFolder = Path.GetTempPath() + PqpConstants.PqpTempFolder;
                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }
                // For example General.dat becomes General.PPT inside the temp folder. Any failure,
                // including one from EncryptOrDecript, is replaced by a single generic exception.
                string oFileName = Path.Combine(tempFolder, Path.GetFileNameWithoutExtension(sDATFileName) + PqpConstants.ExtensionPpt);
                EncryptOrDecript(sDATFileName, oFileName);
            }
            catch
            {
                throw new PqpGneralFunctionsException("PQP Layout presentation creation failure.");
            }
            
        }

        public static void DeleteTempFolder()
        {
            try
            {
                string TempFolder = Path.GetTempPath() + PqpConstants.PqpTempFolder;
                if (Directory.Exists(TempFolder))
                {
                    // Deletes recursively; errors such as a file that is still open are swallowed,
                    // so the folder may still exist after this call.
                    Directory.Delete(TempFolder,true);
                }
                
            }
            catch
            {
            }
        }

    }
}
