/*
 * Empty class with no members or behavior.
 */
using System.Security.Cryptography;

namespace CCHandling
{
    public class Token
    {
    }
}
