/*
 * Runs a SQLFilterBuilder's SQL text with its parameters inside a transaction under the "ATR"
 * name.
 */
using Csla.WORMapper;

namespace ValviVik.ATR.Data
{
    [System.Serializable]
    [Csla.WORMapper.ForceLocal]
    public class LocalSQLCommand : TransactionalCommand<LocalSQLCommand, SQLFilterBuilder>
    {
        public static SQLFilterBuilder Execute(SQLFilterBuilder arg)
        { return Execute(arg, "ATR"); }

        protected override void Execute(TransactionContext context)
        {
            // Filter string and parameters come straight from the builder.
            context.ExecuteCommand(_arg.GetFilterString(), _arg.Parameters);
        }
    }
}
