/*
 * Command-line entry point that passes the first two arguments, as input and output paths, to an
 * XMLToFlashConverter and starts it; any exception is swallowed and the program exits silently.
 */
using System;
using System.Linq;
using ZendaVik.FlashLib.FlashConverter;

namespace Utils.FlashConverter
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // With fewer than two arguments it exits without output; arguments past the second
                // are ignored.
                if (args.Count() < 2)
                    return;
                string inputFile = args[0];
                string outputFile = args[1];
                
                XMLToFlashConverter XMLToFlashconverter = new XMLToFlashConverter();
                XMLToFlashconverter.SetFileNames(inputFile, outputFile);
                XMLToFlashconverter.StartConversion();
            }
            catch
            { }
        }
    }
}
