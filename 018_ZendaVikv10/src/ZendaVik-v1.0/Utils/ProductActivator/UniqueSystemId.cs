/*
 * Builds a machine fingerprint by reading BIOS and baseboard properties through WMI, appending the
 * product id and license key, and hashing the text with MD5 into a hex string. Value computes this
 * once per instance and caches it, so ProductId and licenseKey must be set before the first call;
 * later changes to them are not picked up. Every WMI read goes through Identifier, which turns a
 * failure into an empty string, so missing hardware data shortens the hashed text instead of
 * stopping the computation.
 */
using System;
using System.Reflection;
using System.Text;
using System.Security.Cryptography;
using System.Management;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using ZendaVik.Log;

namespace ZendaVik.Utils.ProductActivator
{
    /// <summary>
    /// returns unique system identifier. 
    /// can be used for machine locking
    /// </summary>
    class UniqueSystemId
    {

        #region Private Data

        private static readonly LogHelper LogHelper = new LogHelper(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace);
        
        /// <summary>
        /// An empty value means not computed yet; Value fills it on the first successful call.
        /// </summary>
        private string _fingerPrint = String.Empty;

        #endregion
        #region Public Properties
        public string ProductId { get; set; }
        public string licenseKey { get; set; }      
        #endregion

        #region Public Functions

        /// <summary>
        /// Return string that can be used to as unique system id for this product
        /// </summary>
        public string Value()
        {
            try
            {
                if (String.IsNullOrEmpty(_fingerPrint))
                {
                    // The hashed text has the form "BIOS >> <bios fields>\nBASE >> <board
                    // fields><ProductId><licenseKey>" with no separators between fields, so a
                    // different key gives a different fingerprint on the same machine.
                    _fingerPrint = GetHash("BIOS >> " + BiosId() +
                      "\nBASE >> " + BaseId() + ProductId + licenseKey);
                }

            }
            catch (Exception ex)
            {
                // On failure the error is logged and the cached value is returned, which is empty
                // if it was never set.
                if (LogHelper.Logger.IsErrorEnabled)
                {
                    LogHelper.Logger.Error(ex.Message, ex.InnerException);
                }
            }
            return _fingerPrint;
        }

        #endregion
        #region Private Functions

        private string GetHash(string s)
        {
            // MD5 yields 16 bytes, which are rendered as 32 hex digits; ASCII encoding turns any
            // non-ASCII character into '?' before hashing.
            MD5 sec = new MD5CryptoServiceProvider();
            ASCIIEncoding enc = new ASCIIEncoding();
            byte[] bt = enc.GetBytes(s);
            return GetBytesToString(sec.ComputeHash(bt));
        }

        public string GetBytesToString(byte[] value)
        {
            SoapHexBinary shb = new SoapHexBinary(value);
            return shb.ToString();
        }

        /// <summary>
        /// Returns the named property from the first instance whose value reads without error; a
        /// null property throws inside the inner try, and the loop moves on to the next instance.
        /// Returns an empty string if there are no instances or the query fails.
        /// </summary>
        private static string Identifier(string wmiClass, string wmiProperty)
        {
            string result = "";
            try
            {
                System.Management.ManagementClass mc = new System.Management.ManagementClass(wmiClass);
                System.Management.ManagementObjectCollection moc = mc.GetInstances();
                foreach (System.Management.ManagementObject mo in moc)
                {
                    if (result == "")
                    {
                        try
                        {
                            result = mo[wmiProperty].ToString();
                            break;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (LogHelper.Logger.IsErrorEnabled)
                {
                    LogHelper.Logger.Error(ex.Message, ex.InnerException);
                }
            }
            return result;
        }

        /// <summary>
        /// Joins six fields with no separators, so an empty field simply drops out of the text.
        /// </summary>
        private static string BiosId()
        {
            return Identifier("Win32_BIOS", "Manufacturer")
            + Identifier("Win32_BIOS", "SMBIOSBIOSVersion")
            + Identifier("Win32_BIOS", "IdentificationCode")
            + Identifier("Win32_BIOS", "SerialNumber")
            + Identifier("Win32_BIOS", "ReleaseDate")
            + Identifier("Win32_BIOS", "Version");
        }

        /// <summary>
        /// Joins four baseboard fields with no separators, the same way BiosId does.
        /// </summary>
        private static string BaseId()
        {
            return Identifier("Win32_BaseBoard", "Model")
            + Identifier("Win32_BaseBoard", "Manufacturer")
            + Identifier("Win32_BaseBoard", "Name")
            + Identifier("Win32_BaseBoard", "SerialNumber");
        }

        /// <summary>
        /// Falls back in this order: UniqueId, then ProcessorId, then Name (or Manufacturer if Name
        /// is empty) with MaxClockSpeed appended. For example, Name "X" and speed "2400" give
        /// "X2400".
        /// </summary>
        private string CpuId()
        {
            string retVal = Identifier("Win32_Processor", "UniqueId");
            if (retVal == "")
            {
                retVal = Identifier("Win32_Processor", "ProcessorId");
                if (retVal == "")
                {
                    retVal = Identifier("Win32_Processor", "Name");
                    if (retVal == "")
                    {
                        retVal = Identifier("Win32_Processor", "Manufacturer");
                    }
                    retVal += Identifier("Win32_Processor", "MaxClockSpeed");
                }
            }
            return retVal;
        }

        private string DiskId()
        {
            return Identifier("Win32_DiskDrive", "Model")
            + Identifier("Win32_DiskDrive", "Manufacturer")
            + Identifier("Win32_DiskDrive", "Signature")
            + Identifier("Win32_DiskDrive", "TotalHeads");
        }

        private string VideoId()
        {
            return Identifier("Win32_VideoController", "DriverVersion")
            + Identifier("Win32_VideoController", "Name");
        }

        #endregion
    }

}
