using System.Collections.Generic;
using System;

namespace ZendaVik.PowerFlashPointSDK.Zipper
{
    /// <summary>
    /// Generic Utility/Helper functions of general purposes are defined here
    /// </summary>
    public class GenFxns
    {
        /// <summary>
        /// Find a string
        /// </summary>
        /// <param name="lstStr">List of strings</param>
        /// <param name="toCompare">string to compare</param>
        /// <returns>true if found</returns>
        public static bool FindStringNoCase(List<string> lstStr, string toCompare)
        {
            foreach (String str in lstStr)
            {
                if (0 == String.Compare(str, toCompare, true))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Decides if we want to add as a new item (to a list)
        /// </summary>
        /// <param name="lstStr">List to which we are considering to add an item</param>
        /// <param name="toCompare">Item we are trying to add</param>
        /// <returns>do we need to add or not</returns>
        public static bool IsNeedToAddAsNewItem(List<string> lstStr, string toCompare)
        {
            bool bAppend = true;
            for (int i = 0; i < lstStr.Count; i++)
            {
                if (lstStr[i] == toCompare)
                {
                    bAppend = false;
                    break;
                }
            }
            return bAppend;
        }
        
    }
}
