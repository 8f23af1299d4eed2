using System;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
  /// <summary>
  /// This class is used to build the presentation node of the output power xml
  /// </summary>
  class PresentationHandler
  {
    #region Methods

    public void Convert(string outputFilePath)
    {
    }
    #endregion
  }
}
