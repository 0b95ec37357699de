/*
 * Declares a class whose only member is an empty constructor.
 */
namespace UXCT60
{
    class TorraLinPcProtocol
    {
        public TorraLinPcProtocol()
        {

        }
    }

}
