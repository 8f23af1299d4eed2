using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Core
{
    [TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoTextDirection")]
    public enum MsoTextDirection
    {
        msoTextDirectionMixed = -2,
        msoTextDirectionLeftToRight = 1,
        msoTextDirectionRightToLeft = 2
    }
}
