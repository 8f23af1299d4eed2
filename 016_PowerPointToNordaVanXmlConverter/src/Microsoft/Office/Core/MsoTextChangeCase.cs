/*
 * Case changes that TextRange2.ChangeCase applies. They are numbered explicitly from 1 to 5, so 0
 * is not a named member.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Core
{
    public enum MsoTextChangeCase
    {
        msoCaseSentence = 1,
        msoCaseLower = 2,
        msoCaseUpper = 3,
        msoCaseTitle = 4,
        msoCaseToggle = 5
    }
}
