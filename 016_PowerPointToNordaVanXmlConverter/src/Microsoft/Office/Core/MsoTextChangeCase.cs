using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Core
{
    [TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoTextChangeCase")]
    public enum MsoTextChangeCase
    {
        msoCaseSentence = 1,
        msoCaseLower = 2,
        msoCaseUpper = 3,
        msoCaseTitle = 4,
        msoCaseToggle = 5
    }
}
