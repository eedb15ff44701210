/*
 * Shared string names for keys in the context, session or settings; Core.GetUserData uses the
 * literal "UserData" instead of userDataName.
 */
using System;

namespace Belrenix.MetaData
{
    public static class Constants
    {
        public const string environmentName = "Environment";
        public const string sessionName = "Session";
        public const string userDataName = "UserData";
        public const string userCode = "UserCode";
        public const string userName = "UserName";
        public const string formChecker = "FormChecker";
        public const string level = "Level";
        public const string UserInfo = "sessionUserInfo";
        public const string DicRows = "DicRows";
    }
}
