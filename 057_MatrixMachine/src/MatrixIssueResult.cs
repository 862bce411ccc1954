/*
 * Holds the outcome of one drawer issue; Details is set only for rejections.
 */
namespace MatrixMachine
{
    internal class MatrixIssueResult
    {
        public MatrixIssuer.IssueStatus IssueResult { get; set; }

        public string Details { get; set; }
    }
}
