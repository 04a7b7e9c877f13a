/*
 * Groups of ASCII characters as string constants: Hex accepts both letter cases, and Printable is
 * the alphanumerics plus space and the punctuation characters.
 */
namespace Configurator
{
    public class Characters
    {
        public  const string Lower = "abcdefghijklmnopqrstuvwxyz";
        public  const string Upper = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        public  const string Digits = "0123456789";
        public  const string Hex = "0123456789abcdefABCDEF";
        public  const string Alphanumeric = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        public  const string Printable = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789 `~!@#$%^&*()-_=+[{]}\\|;:'\",<.>/?";
    }
}
