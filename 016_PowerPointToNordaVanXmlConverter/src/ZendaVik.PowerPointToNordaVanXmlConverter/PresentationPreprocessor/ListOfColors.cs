/*
 * RGBGen steps through RGB colors like an odometer, with red changing fastest, then green, then
 * blue, so each NextColor call returns a color not returned before. Color() reports the current
 * value without advancing it.
 */
using System;
using System.Drawing;

namespace ZendaVik.PowerPointToNordaVanXmlConverter.PresentationPreprocessor
{
    public class RGBGen
    {
        int iRed;
        int iGreen;
        int iBlue;

        public RGBGen()
        {
            this.iRed = 0;
            this.iGreen = 0;
            this.iBlue = 0;
        }

        public Color Color()
        {
            return System.Drawing.Color.FromArgb(this.iRed, this.iGreen, this.iBlue);
        }

        public Color NextColor()
        {
            // For example, (255,0,0) becomes (0,1,0) and (255,255,0) becomes (0,0,1); once all
            // three channels reach 255, the next call throws.
            if (this.iRed < 255 || this.iGreen < 255 || this.iBlue < 255)
            {
                if (this.iRed < 255)
                    this.iRed++;
                else
                {
                    this.iRed = 0;
                    if (this.iGreen < 255)
                        this.iGreen ++;
                    else
                    {
                        this.iGreen = 0;
                        if(this.iBlue < 255)
                            this.iBlue++;
                        else
                        {
                            this.iBlue = 0;
                            this.iRed++;
                        }
                    }
                }
                return Color();
            }
            else
            {
                throw new Exception(L.L.s_MemoryIsExhausted);
            }
        }
    }
}
