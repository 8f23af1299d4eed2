/*
 * Holds output options as a COM-visible object: four on/off flags and a thumbnail size, each read
 * and written through plain properties with no checks. With ClassInterfaceType.None, COM clients
 * reach the object only through IOutputSettings.
 */
using System;
using System.Runtime.InteropServices;
namespace ZendaVik.PowerFlashPointSDK.PFPConverter {
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IOutputSettings))]
    [ComVisible(true)]
    [Guid("50EA0EB0-4D6D-342F-A0B4-F7035A543D3E")]
    public class OutputSettings : IOutputSettings
    {
        // Fields
        private bool m_CreatePackageForCD;
        private bool m_CreateSingleSWFPerSlide;
        private bool m_CreateThumbnail;
        private bool m_GenerateEXE;
        /// <summary>
        /// The thumbnail defaults to 132 (0x84) high by 175 (0xaf) wide. The setters accept any
        /// int, including zero or negatives.
        /// </summary>
        private int m_ThumbnailHeight = 0x84;
        private int m_ThumbnailWidth = 0xaf;

        // Properties
        public bool CreatePackageForCD
        {
            get { return m_CreatePackageForCD; }
            set { m_CreatePackageForCD = value; }
        }

        public bool CreateSingleSWFPerSlide
        {
            get { return m_CreateSingleSWFPerSlide; }
            set { m_CreateSingleSWFPerSlide = value; }
        }

        public bool CreateThumbnail
        {
            get { return m_CreateThumbnail; }
            set { m_CreateThumbnail = value; }
        }

        public bool GenerateEXE
        {
            get { return m_GenerateEXE; }
            set { m_GenerateEXE = value; }
        }

        public int ThumbnailHeight
        {
            get { return m_ThumbnailHeight; }
            set { m_ThumbnailHeight = value; }
        }

        public int ThumbnailWidth
        {
            get { return m_ThumbnailWidth; }
            set { m_ThumbnailWidth = value; }
        }
    }
}
