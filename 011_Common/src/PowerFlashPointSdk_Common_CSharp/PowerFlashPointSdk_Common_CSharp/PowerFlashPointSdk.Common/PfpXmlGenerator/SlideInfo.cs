/*
 * Holds one slide's master, design and background settings and builds a master slide file name
 * from them, so slides with the same settings get the same name.
 */
using PqpSlideType = ZendaVik.PowerQuizPoint.PQPCommon.PQPSlideType;

namespace ZendaVik.PowerFlashPointSdk.Common.PfpXmlGenerator
{
   public class SlideInfo
   {
      public int slideIndex;
      public string masterName;
      public int designIndex;
      public string designName;
      public long slideBgColor;
      public int customLayoutIndex;
      public int followMasterbackground;
      public int omitBgGraphicsFromMaster;
      public string fileNameForMasterSlide;
      public string languageIndependentFileNameForMaster;
      public PqpSlideType pqpSlideType;

      public SlideInfo()
      {
         // -1 means no custom layout; the file name gets the layout index only when it is not -1.
         customLayoutIndex = -1;
         followMasterbackground = -1;
         omitBgGraphicsFromMaster = 0;
      }

      public void CreateFileNameForMasterSlide()
      {
         if ((masterName != null) && (masterName != ""))
         {
            // Example: master "M", design 2, colour 255, omission flag 1 and layout 3 give
            // "M2255O3". A null or empty master name leaves the field as it was.
            fileNameForMasterSlide = masterName + designIndex + slideBgColor.ToString();
            if (omitBgGraphicsFromMaster == 1)
            {
               fileNameForMasterSlide += "O";
            }
            
            if (customLayoutIndex != -1)
            {
               fileNameForMasterSlide = fileNameForMasterSlide + customLayoutIndex;
            }
         }
      }

   }
}
