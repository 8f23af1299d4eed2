/*
 * Direction values for ParagraphFormat2.TextDirection. The mixed value is -2, apart from the two
 * real directions.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Core
{
    public enum MsoTextDirection
    {
        msoTextDirectionMixed = -2,
        msoTextDirectionLeftToRight = 1,
        msoTextDirectionRightToLeft = 2
    }
}
