using System.Collections.Generic;
using System.ServiceModel;

namespace ValviVik.CribMaster.Util.Communication
{
    /// <summary>
    /// The contract namespace is part of the WCF contract identity, so client and service must use
    /// the same string.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.stockroom.example/StringPipe")]
    public interface IPipeService
    {
        /// <summary>
        /// Takes some text and do something with it and returns the result of that work.
        /// </summary>
        /// <returns>A string containing the results of some activity.</returns>
        [OperationContractAttribute]
        List<string> PipeOut();
    }
}
