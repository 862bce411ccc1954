using System.Collections;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Produces the rows a grid shows; called again on each refresh.
    /// </summary>
    public delegate IList DataGeneratorHandler();

    /// <summary>
    /// Something that carries the producer of a grid's rows.
    /// </summary>
    public interface IDataGenerator
    {
        DataGeneratorHandler DataGenerator { get; set; }
    }
}
