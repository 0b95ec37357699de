/*
 * Declares an empty class in the TORRALIN namespace with no members.
 */
namespace TORRALIN
{
    class TorraLinPcProtocol
    {
    }
}
