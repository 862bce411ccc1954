/*
 * Generic helper that returns one of two already-evaluated values, chosen by a condition.
 */
namespace Ralnotro
{
public class IFF<t>
{
    public static t _If(bool c, t e1, t e2)
    {
        return c ? e1 : e2;
    }
}

}
