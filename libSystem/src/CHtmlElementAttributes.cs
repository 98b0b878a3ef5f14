/*
 * An internal CKeyValueArray subclass that adds only a default constructor.
 */
namespace libSystem
{
    class CHtmlElementAttributes : CKeyValueArray
    {
        public CHtmlElementAttributes()
        {
        }
    }
}
