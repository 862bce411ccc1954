using ValviVik.ATR.Data;
using ValviVik.ATR.Data.Util;

/*	This is generated code.  Do not place code here or
	make changes.  It will be overwritten.  Instead extend
	the partial classes.
*/

namespace ValviVik.ATR.Data
{
    /// <summary>
    /// Category values are stored as integers, so existing numbers should not change.
    /// </summary>
    public enum SchemaCategory
    {
        ATR = 0,
    }
}
