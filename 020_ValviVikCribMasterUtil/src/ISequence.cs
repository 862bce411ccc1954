/*
 * Gives implementing objects one readable and writable integer Sequence value.
 */
namespace ValviVik.CribMaster.Util
{
    public interface ISequence
    {
        int Sequence { get; set; }
    }
}
