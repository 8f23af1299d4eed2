using System;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using ZendaVik.Utils.ProductActivator;
using ZendaVik.Log;

//----------------------------------------------------------------------------------------
//! @brief Generate unique hardware hash string.
//!
//! Collects processor and motherboard parameters of the user equipment
//! and generates a hash string based on them and the license parameters.
//----------------------------------------------------------------------------------------

namespace Activation
{
    class LicenseInfo2
    {
#region "Variables"
        static readonly LogHelper logger = new LogHelper(typeof(LicenseInfo2));

        string _ProductId = String.Empty;
        string _licenseKey = String.Empty;
        LicenseType _LicenseType;
        bool _SubscriptionValid = false;
        string _fingerPrint = String.Empty;
        string _SID = String.Empty;
        #endregion

        public string ProductId
        {
            set { _ProductId = value; }
            get { return _ProductId; }
        }
        public string licenseKey
        {
            set { _licenseKey = value; }
            get { return _licenseKey; }
        }
        public LicenseType LicenseType
        {
            set { _LicenseType = value; }
            get { return _LicenseType; }
        }
        public bool SubscriptionValid
        {
            set { _SubscriptionValid = value; }
            get { return _SubscriptionValid; }
        }
        public string SID
        {
            set { _SID = value; }
            get { return _SID; }
        }

        //----------------------------------------------------------------------
        //! @brief Gets hardware hash.
        //! 
        //! @returns MD5-hash.
        public string GetLicenseSummary()
        {
            try
            {
                if (logger.Logger.IsErrorEnabled)
                    logger.Logger.Error("GetHash");
                if (_fingerPrint.Equals(String.Empty))
                {
                    _fingerPrint = GetMd5Hash(";   CPU = " + GetCpuId() + ";   MOTHER = " + GetMotherboardId() + ProductId + licenseKey
                        + "; LICENSE_TYPE=" + LicenseType.ToString() + "  ;SubscriptionValid=" + SubscriptionValid.ToString() + " ;SID=" + SID);
                }
            }
            catch (System.Exception ex)
            {
                if (logger.Logger.IsErrorEnabled)
                    logger.Logger.Error(ex.Message, ex.InnerException);
            }
            return _fingerPrint;
        }

        //----------------------------------------------------------------------
        //! @brief Computes MD5 hash of the input string.
        //! 
        //! @param input The string of hardware and license parameters.
        //! @return Return 32 symbol hex hash string.
        string GetMd5Hash(string input)
        {
            MD5 md5Hash = new MD5CryptoServiceProvider();
            byte[] data = new ASCIIEncoding().GetBytes(input);

            return ToHexString(md5Hash.ComputeHash(data));
        }

        //----------------------------------------------------------------------
        //! @brief Converts bytes to hex string.
        //!
        //! @param bt The bytes to convert.
        //! @return Hex string.
        public String ToHexString(byte[] bt)
        {
            SoapHexBinary hexBinary = new SoapHexBinary(bt);
            return hexBinary.ToString();
        }

        //----------------------------------------------------------------------
        //! @brief Gets hardware parameters by using WMI specification.
        //! 
        //! @param wmi_class WMI class.
        //! @param wmi_param WMI parameter.
        //! @return Return hardware parameter.
        static string GetHardwareParam(string wmi_class, string wmi_param)
        //global parameters reading
        {
            string parameter = "";
            try
            {
                ManagementClass mc = new ManagementClass(wmi_class);
                using (ManagementObjectCollection moc = mc.GetInstances())
                    foreach (ManagementObject mo in moc)
                    {
                        if (parameter != "") break;
                        try
                        {
                            object v = mo[wmi_param];
                            if (v != null)
                                parameter = v.ToString();
                            break;
                        }
                        catch
                        {
                        } // do not add anything here
                    }
            }
            catch (System.Exception ex)
            {
                if (logger.Logger.IsErrorEnabled)
                    logger.Logger.Error(ex.Message, ex.InnerException);
            }
            return parameter;
        }

        //----------------------------------------------------------------------
        //! @brief Gets motherboard manufacturer information.
        //! 
        //! @return Return motherboard manufacturer information.
        string GetMotherboardId()
        //Derives from Win32_BaseBoard class
        {
            return GetHardwareParam("Win32_BaseBoard", "SerialNumber") + GetHardwareParam("Win32_BaseBoard", "Product") + GetHardwareParam("Win32_BaseBoard", "Manufacturer") + GetHardwareParam("Win32_BaseBoard", "Model");
        }

        //----------------------------------------------------------------------
        //! @brief Gets processor manufacturer information.
        //! 
        //! @return Return processor manufacturer information.
        string GetCpuId()
        //Derives from CIM_Processor
        {
            return GetHardwareParam("Win32_Processor", "UniqueId") + GetHardwareParam("Win32_Processor", "ProcessorId") + GetHardwareParam("Win32_Processor", "Name") + GetHardwareParam("Win32_Processor", "Manufacturer");
        }
    }
}
