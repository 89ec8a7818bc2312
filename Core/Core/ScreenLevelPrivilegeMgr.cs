using System.Collections.Generic;

namespace Core
{
    /// <summary>
    /// Answers whether the signed-in user holds a screen privilege (the ScreenLevelPrivileges
    /// keys). The candidate app loads no privileges, so every key is refused.
    /// </summary>
    public class ScreenLevelPrivilegeMgr
    {
        private static ScreenLevelPrivilegeMgr instance;
        private readonly HashSet<string> privileges = new HashSet<string>();

        public static ScreenLevelPrivilegeMgr Instance()
        {
            if (instance == null)
            {
                instance = new ScreenLevelPrivilegeMgr();
            }
            return instance;
        }

        public bool GetIfUserHasPrivilege(string privilege)
        {
            return privilege != null && privileges.Contains(privilege);
        }
    }
}
