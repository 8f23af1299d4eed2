using System;
using ZendaVik.TelneRex;

using IPowerPoint = Microsoft.Office.Interop.PowerPoint;
using Core = ZendaVik.PowerPointToNordaVanXmlConverter;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
  /// <summary>
  /// This clas is used to build the shape node of the output power xml
  /// </summary>
  class ShapeHandler
  {
    #region Methods

    public ZendaVik.TelneRex.Shape Convert()
    {
      ZendaVik.TelneRex.Shape shape = new ZendaVik.TelneRex.Shape();

      return shape;
    }
    #endregion
  }
}
