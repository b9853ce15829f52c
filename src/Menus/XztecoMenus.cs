/*
 * String names built as "Xzteco." plus a suffix. The menu contributor uses them both as item names
 * and as permission names.
 */
namespace Zalvotia.Ics.Face.Xzteco.Web.Menus
{
    public class XztecoMenus
    {
        public const string Prefix = "Xzteco";


        public const string XztecoDev = Prefix + ".XztecoDev";
        public const string XztecoCust = Prefix + ".XztecoCust";
        public const string XztecoDevCust = Prefix + ".XztecoDevCust";
        public const string XztecoFile = Prefix + ".XztecoFile";
        public const string XztecoRecord = Prefix + ".XztecoRecord";
    }
}
