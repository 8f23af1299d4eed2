/*
 * Declares an empty public class with no members or behavior.
 */
namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
    public class PowerFlashPointInterface
    {
    }
}
