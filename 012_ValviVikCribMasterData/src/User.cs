/*
 * Declares six numbered pairs of concrete types: table classes User1 to User6 built on UserTable,
 * and item classes UserItem1 to UserItem6 built on UserItem. None of them adds members. Each table
 * class differs only in its type arguments and in four Permission attributes, whose strings join
 * the class name with Add, Delete, Edit or View. Because each class passes itself as a type
 * argument, every number gets its own closed generic base types. As a result, static fields in
 * those bases are separate for each number.
 */
using System;
using Wilson.ORMapper;

using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    #region UserTable Classes
    /// <summary>
    /// Passes itself and UserItem1 to UserTable. Its attributes map the Add, Delete, Edit and View
    /// permission types to the strings "User1:Add" through "User1:View".
    /// </summary>
    [Serializable]
    [PermissionAttribute(PermissionType.Add, "User1:Add")]
    [PermissionAttribute(PermissionType.Delete, "User1:Delete")]
    [PermissionAttribute(PermissionType.Edit, "User1:Edit")]
    [PermissionAttribute(PermissionType.View, "User1:View")]
    public class User1 :
        UserTable<User1, UserItem1>
    { }
    /// <summary>
    /// Same pattern as User1, with User2 in each permission string and UserItem2 as its item type.
    /// </summary>
    [Serializable]
    [PermissionAttribute(PermissionType.Add, "User2:Add")]
    [PermissionAttribute(PermissionType.Delete, "User2:Delete")]
    [PermissionAttribute(PermissionType.Edit, "User2:Edit")]
    [PermissionAttribute(PermissionType.View, "User2:View")]
    public class User2 :
        UserTable<User2, UserItem2>
    { }
    [Serializable]
    [PermissionAttribute(PermissionType.Add, "User3:Add")]
    [PermissionAttribute(PermissionType.Delete, "User3:Delete")]
    [PermissionAttribute(PermissionType.Edit, "User3:Edit")]
    [PermissionAttribute(PermissionType.View, "User3:View")]
    public class User3 :
        UserTable<User3, UserItem3>
    { }
    [Serializable]
    [PermissionAttribute(PermissionType.Add, "User4:Add")]
    [PermissionAttribute(PermissionType.Delete, "User4:Delete")]
    [PermissionAttribute(PermissionType.Edit, "User4:Edit")]
    [PermissionAttribute(PermissionType.View, "User4:View")]
    public class User4 :
        UserTable<User4, UserItem4>
    { }
    [Serializable]
    [PermissionAttribute(PermissionType.Add, "User5:Add")]
    [PermissionAttribute(PermissionType.Delete, "User5:Delete")]
    [PermissionAttribute(PermissionType.Edit, "User5:Edit")]
    [PermissionAttribute(PermissionType.View, "User5:View")]
    public class User5 :
        UserTable<User5, UserItem5>
    { }
    /// <summary>
    /// The last table pair. Its strings carry "User6", and its item type is UserItem6.
    /// </summary>
    [Serializable]
    [PermissionAttribute(PermissionType.Add, "User6:Add")]
    [PermissionAttribute(PermissionType.Delete, "User6:Delete")]
    [PermissionAttribute(PermissionType.Edit, "User6:Edit")]
    [PermissionAttribute(PermissionType.View, "User6:View")]
    public class User6 :
        UserTable<User6, UserItem6>
    { }
    #endregion
    #region UserItem Classes
    /// <summary>
    /// Item class given as the second type argument of User1, passing itself to UserItem.
    /// </summary>
    [Serializable]
    public class UserItem1 :
        UserItem<UserItem1>
    { }
    [Serializable]
    public class UserItem2 :
        UserItem<UserItem2>
    { }
    [Serializable]
    public class UserItem3 :
        UserItem<UserItem3>
    { }
    [Serializable]
    public class UserItem4 :
        UserItem<UserItem4>
    { }
    [Serializable]
    public class UserItem5 :
        UserItem<UserItem5>
    { }
    /// <summary>
    /// Item class for User6, the last of the six.
    /// </summary>
    [Serializable]
    public class UserItem6 :
        UserItem<UserItem6>
    { }
    #endregion
}
