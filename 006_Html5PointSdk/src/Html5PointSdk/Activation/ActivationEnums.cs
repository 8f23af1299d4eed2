/*
 * Declares internal result codes numbered 1020 to 1022 and license tiers ranked None (0) through
 * Premium (3).
 */
namespace Activation
{
    internal enum ResultCode
    {
        Primary = 1020,
        Secondary = 1021,
        Tertiary = 1022
    }

    internal enum LicenseTier
    {
        None = 0,
        Basic = 1,
        Standard = 2,
        Premium = 3
    }
}
