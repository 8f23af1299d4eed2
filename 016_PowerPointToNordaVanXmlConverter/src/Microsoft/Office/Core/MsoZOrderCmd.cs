/*
 * Z-order commands. They take 0 through 5 in the order declared, so msoSendBackward is 3.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Core
{
    public enum MsoZOrderCmd
    {
        msoBringToFront,
        msoSendToBack,
        msoBringForward,
        msoSendBackward,
        msoBringInFrontOfText,
        msoSendBehindText
    }
}
