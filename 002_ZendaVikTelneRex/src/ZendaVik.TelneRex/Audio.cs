/*
 * Declares Audio as a MediaFile that has only an empty constructor.
 */
namespace ZendaVik.TelneRex
{
    public class Audio : MediaFile
    {
        public Audio()
        {
        }
       
    }
}
