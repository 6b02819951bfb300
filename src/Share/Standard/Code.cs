/*
 * Declares an empty internal class with no members or behavior.
 */
namespace Share.Standard
{
    class Code
    {
    }
}
