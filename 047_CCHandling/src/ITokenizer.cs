/*
 * Turns a swiped card into a payment token string.
 */
namespace CCHandling
{
    public interface ITokenizer
    {
        string GetToken(CardInfo card);
    }
}
