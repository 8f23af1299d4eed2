/*
 * Names when an animation fires; explicit values start at one, not zero.
 */
using System.Windows; 
namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter
{
    public enum enumTriggerType
    {
        OnClick = 1,
        WithPrevious = 2,
        AfterPrevious = 3
    }
}
