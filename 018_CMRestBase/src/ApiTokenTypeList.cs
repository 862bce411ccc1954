/*
 * Exposes the byte-valued session token types as a serializable name/value list.
 */
namespace CMRestBase
{
    using System;
    using Csla.WORMapper;

    #region Common Enums

    [Serializable]
    public class ApiTokenTypeList : EnumNameValueListBase<CMApiSession.tokenTypes, byte, ApiTokenTypeList>
    { public ApiTokenTypeList() { } }
    #endregion Common Enums
}
