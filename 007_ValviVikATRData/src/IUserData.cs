/*
 * Describes a user as four read-write strings: Id, Name, UserLocalID and UserSiteID.
 */
using ValviVik.ATR.Data;



namespace ValviVik.ATR.Data
{
    public interface IUserData
    {
        #region Properties

        string Id
        { get; set; }
        string Name
        { get; set; }
        string UserLocalID
        { get; set; }
        string UserSiteID
        { get; set; }
        #endregion
    }

}
