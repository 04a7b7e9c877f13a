/*
 * Holds one integer range as public lower and upper bounds.
 */
namespace Configurator
{
    public class Range
    {
        public int Min;
        public int Max;
    }
}
