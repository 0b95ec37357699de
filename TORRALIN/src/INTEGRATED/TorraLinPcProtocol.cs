/*
 * Declares the TorraLinPcProtocol class, which has no members.
 */
using System.Windows.Forms;
using System.IO.Ports;

namespace INTEGRATED
{
    class TorraLinPcProtocol
    {
    }
}
