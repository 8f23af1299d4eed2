/*
 * All is 0, so an unset FontInfo reads as All.
 */
namespace ZendaVik.WelteVo.Font
{
    public enum FontInfo
    {
        All,
        Name,
        Weight
    }
}
