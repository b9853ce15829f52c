/*
 * Normal, value 0, is the only assignment status; JSON writes its name.
 */
namespace Zalvotia.Ics.Face.Xzteco.Enums
{
    public enum XztecoCustEnum
    {
    }

    public enum XztecoDevCustEnum
    {
        Normal
    }
}
