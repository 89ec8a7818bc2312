/*
 * Holds role and category ids plus a text detail sent when role info is requested.
 */
namespace DraveRel.Core.CustomControls
{
    public class InfoEventArgs
    {
        public RoleInfoDetails Info { get; set; }
        public int RoleID { get; set; }
        public int RoleCategoryId { get; set; }
    }
    public class RoleInfoDetails
    {
        public string RoleInfo { get; set; }
    }
}
