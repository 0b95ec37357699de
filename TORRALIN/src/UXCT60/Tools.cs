/*
 * Formats a packed 32-bit version number as four dotted decimal bytes.
 */
using System.Windows.Forms;



namespace UXCT60
{
    public static class Tools
    {
        public static string generateVersionNumber( uint versionNumber  )
        {
            string monitorVersionString = "";

            byte versionPart;

            versionPart = (byte)(versionNumber >> 24);
            monitorVersionString += versionPart.ToString();
            monitorVersionString += ".";

            versionPart = (byte)(versionNumber >> 16);
            monitorVersionString += versionPart.ToString();
            monitorVersionString += ".";

            versionPart = (byte)(versionNumber >> 8);
            monitorVersionString += versionPart.ToString();
            monitorVersionString += ".";

            versionPart = (byte)(versionNumber);
            monitorVersionString += versionPart.ToString();

            return monitorVersionString;
        }
    }
}
